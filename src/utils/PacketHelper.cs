/*
 * Converts packet tracking data between objects and text forms, wraps the packet database with
 * error alerts, and builds display text and icon names for packet statuses. Encoders join
 * parameter arrays with "</>" and write events or packets as small XML documents, while decoders
 * split that text or pass it to XMLHandler. Each database wrapper calls PacketsDbAdapter.Instance,
 * and on any exception it shows an error alert and returns an empty array, null, 0 or false
 * instead of throwing. When CommonFunc.isRegister() is false, listing, backup and restore pass
 * Config.LIMIT_PACKET_COUNT as the limit. The status helpers rely on the numeric order of the
 * Status constants as well as on their exact values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

using Mitetia.db;
using Mitetia.data;
using Mitetia.xml;

namespace Mitetia.utils
{
    /// <summary>
    /// Holds no state; every member is static and can be called in any order.
    /// </summary>
    class PacketHelper
    {
        /// <summary>
        /// Puts "&lt;/&gt;" between elements with none at the end, so {"a","b","c"} becomes
        /// "a&lt;/&gt;b&lt;/&gt;c", a single element is returned as is, and an empty array gives
        /// "".
        /// </summary>
        public static string encodeData4Params(string[] params_)
        {
            StringBuilder builder = new StringBuilder();
            
            int size = params_.Length;

            for (int i = 0 ; i < size ; i++)
            {
                // Skipping the separator after the last element means decodeData4Params does not
                // get an extra empty entry at the end.
                if (i == (size - 1))
                {
                    builder.Append(params_[i]);
                }
                else
                {
                    builder.Append(params_[i]).Append("</>");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reverses encodeData4Params, so "a&lt;/&gt;b" gives {"a","b"} and "" gives an empty
        /// array. When a separator is present, Regex.Split keeps empty pieces, so "a&lt;/&gt;"
        /// gives {"a",""}. A null data argument throws, because it is not inside a try block.
        /// </summary>
        public static string[] decodeData4Params(String data)
        {
            /*
             *  data의 오른쪽끝에 구분자 존재, 가장 마지막 분류항목 존재
             */
            if (data.IndexOf("</>") >= 0)
            {
                
                // The characters '<', '/' and '>' have no special meaning in a regular expression,
                // so the pattern matches the separator literally.
                return Regex.Split(data, "</>");
                
            }
            else
            {
                /*
                *  data의 오른쪽끝에 구분자가 없음, 가장 마지막 분류가 없음
                */
                if (!data.Equals(""))
                    return new string[] { data };
                else
                    return new string[0];               
            }
        }
        
        /// <summary>
        /// Reads the text of a &lt;p&gt; element. It decodes the Base64 first and then splits,
        /// which is the reverse of the join-then-encode order used in encodeBackFromPackets.
        /// </summary>
        public static string[] decodeData4RawParams(string base64)
        {
            return decodeData4Params(Base64.Decoder(base64));
        }

        /// <summary>
        /// Each event field is escaped with escapeXml so that text from the server cannot break the
        /// &lt;events&gt; markup.
        /// </summary>
        public static string encodeData4Events(List<Event> events)
        {
            // An empty list gives "<events></events>". The event order follows the list order.
            StringBuilder buffer = new StringBuilder();

            buffer.Append("<events>");
            foreach (Event o in events)
            {
                buffer.Append("<event>");
                buffer.Append("<datestr>").Append(escapeXml(o.Datestr)).Append("</datestr>");
                buffer.Append("<location>").Append(escapeXml(o.Location)).Append("</location>");
                buffer.Append("<desc>").Append(escapeXml(o.Desc)).Append("</desc>");
                buffer.Append("</event>");
            }
            buffer.Append("</events>");
            
            return buffer.ToString();
        }

        public static List<Event> decodeData4Events(string contents)
        {
            // Unlike the packet decoders below, the contents are passed on without trimming.
            return XMLHandler.parseEventXML(contents);
        }

        public static Packet[] decodeData4Packet(string contents)
        {
            // Trim removes whitespace around the received text before parsing. A null contents
            // argument throws here, with no alert.
            return XMLHandler.parsePacketXML(contents.Trim());
        }

        public static Validation decodeData4Validation(string contents)
        {
            return XMLHandler.parseValidationXML(contents.Trim());
       
        }

        public static Back decodeData4Back(string contents)
        {
           
            return XMLHandler.parseBackXML(contents.Trim());
        }

        /// <summary>
        /// Reads the same kind of back data as decodeData4Back, but XMLHandler returns it as a
        /// Packet array instead of a Back object.
        /// </summary>
        public static Packet[] decodeRawData4Back(string contents)
        {
           
            return XMLHandler.parseRawBackXML(contents.Trim());
        }

        /// <summary>
        /// Note and Number are XML-escaped, and Params go through Base64, so the "&lt;/&gt;"
        /// separator and any markup inside them cannot break the &lt;pks&gt; structure.
        /// decodeData4RawParams undoes the Base64 step. LoadEvent is written as 1 or 0.
        /// </summary>
        public static string encodeBackFromPackets(Packet[] packets)
        {
            // An empty array gives "<pks></pks>". Each <pk> holds its child elements in the fixed
            // order c, n, i, l, s, p.
            StringBuilder buffer = new StringBuilder();

            buffer.Append("<pks>");
            
            for (int i = 0, size = packets.Length; i < size; i++)
            {
                buffer.Append("<pk>");
                // Company and Status are written with plain string concatenation and are not
                // escaped.
                buffer.Append("<c>" + packets[i].Company + "</c>");
                buffer.Append("<n>" + System.Security.SecurityElement.Escape(packets[i].Note) + "</n>");
                buffer.Append("<i>" + System.Security.SecurityElement.Escape(packets[i].Number) + "</i>");
                buffer.Append("<l>" + (packets[i].LoadEvent == true ? 1 : 0) + "</l>");
                buffer.Append("<s>" + packets[i].Status + "</s>");
                // The parameters are joined with "</>" before Base64 encoding. This way the
                // separator is hidden inside the Base64 text and does not appear in the markup.
                buffer.Append("<p>" + Base64.Encoder(encodeData4Params(packets[i].Params)) + "</p>");
                buffer.Append("</pk>");
            }
            buffer.Append("</pks>");

            return buffer.ToString();
        }

        // 서버 메시지 표시시 < > 에 대한 처리
        public static string escapeXml(string message)
        {
            // "&" is escaped before the entity replacements, so the "&" inside "&lt;" and the
            // others is not escaped again. "+" goes first as "%2B", and its "%" is left alone by
            // the later steps.
            return message.Replace("+", "%2B").Replace("&", "&amp;").Replace("\"", "&quot;").Replace("'", "&apos;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// The first fetchAll argument is true here and false in getPacketListNotDelivered. On
        /// failure the caller gets an empty array, which it can loop over without a null check.
        /// </summary>
        public static Packet[] getPacketList(int limit, int sort)
        {
            try
            {
                return PacketsDbAdapter.Instance.fetchAll(true, limit, sort);
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("getPacketList: " + e.Message);
            } //조회

            return new Packet[0];
        }

        /// <summary>
        /// The keyword is passed to fetchSearch unchanged.
        /// </summary>
        public static Packet[] searchPacketList(int limit, string keyword, int sort)
        {
            try
            {
                return PacketsDbAdapter.Instance.fetchSearch(keyword, limit, sort);
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("searchPacketList: " + e.Message);
            } //조회

            return new Packet[0];
        }

        /// <summary>
        /// Fetches with false as the first fetchAll argument, sorted by SORT_DATEASC. A registered
        /// install passes 0 as the limit, and an unregistered one passes Config.LIMIT_PACKET_COUNT.
        /// </summary>
        public static Packet[] getPacketListNotDelivered()
        {
            try
            {
                int listLimit = 0;

                if (!CommonFunc.isRegister())
                {
                    listLimit = Config.LIMIT_PACKET_COUNT;
                }

                return PacketsDbAdapter.Instance.fetchAll(false, listLimit, PacketList.SORT_DATEASC);
            }
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("getPacketListNotDelivered: "+ e.Message);
        	}//조회
        	
        	return new Packet[0];
        }
        
        /// <summary>
        /// Uses fetchBackup with the same limit rule as getPacketListNotDelivered, so the limit
        /// also applies to backups from unregistered installs.
        /// </summary>
        public static Packet[] getPacketList4Backup()
        {
        	try
        	{
                int listLimit = 0;

                if (!CommonFunc.isRegister())
                {
                    listLimit = Config.LIMIT_PACKET_COUNT;
                }

                return PacketsDbAdapter.Instance.fetchBackup(listLimit);
        	}
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("getPacketList4Backup: "+ e.Message);
        	}//조회
        	
        	return new Packet[0];
        }

        /// <summary>
        /// Unlike the list methods, this returns null on failure, so callers must check for null
        /// before using the result.
        /// </summary>
        public static Packet getPacket(long rsid)
        {
            try
            {
                return PacketsDbAdapter.Instance.fetchPacket(rsid);
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("getPacket: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns whatever int insertData gives. It returns 0 if an exception was caught.
        /// </summary>
        public static int addPacket(Packet packet)
        {
            try
            {
                return PacketsDbAdapter.Instance.insertData(packet);
            }
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("addPacket: "+ e.Message);
        	}//추가
        	
        	return 0;
        }

        public static bool updatePacket(Packet packet)
        {
            try
            {
                return PacketsDbAdapter.Instance.updateData(packet);
            }
            catch (Exception e)
            {
                // The alert uses e.ToString(), which includes the exception type and stack trace,
                // whereas the other wrappers show only e.Message.
                AlertFactory.createErrorAlert("updatePacket: " + e.ToString());
            }

            return false;
        }


        public static bool updatePacketInfo(Packet packet)
        {
        	try
        	{
                return PacketsDbAdapter.Instance.updatePacketInfo(packet);
        	}
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("updatePacketInfo: "+ e.Message);
        	}
        	
        	return false;
        }
        
        public static bool updatePacketInfoLastUpdateTime(Packet packet)
        {
        	try
        	{
                return PacketsDbAdapter.Instance.updatePacketInfoLastUpdateTime(packet);
        	}
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("updatePacketInfo: "+ e.Message);
        	}
        	
        	return false;
        }


        public static bool deletePacket(Packet packet)
        {
            // 소포 DELETE
            try
            {
                // Only RsId is used to pick the row. The other fields of packet are ignored.
                return PacketsDbAdapter.Instance.deleteData(packet.RsId);
            }
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("deletePacket: "+ e.Message);
        	}//삭제기록
        	
        	return false;
        }
        
        
        
        
        /// <summary>
        /// Removes every stored packet through clearData. It returns false if an exception was
        /// caught.
        /// </summary>
        public static bool deletePackets()
        {
        	// 모든 소포 DELETE
        	try
        	{
                return PacketsDbAdapter.Instance.clearData();
            }
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("deletePackets: "+ e.Message);
        	}//삭제기록
        		 
        	return false;
        }

        /// <summary>
        /// A return value of 0 can mean either an empty table or a caught exception.
        /// </summary>
        public static int getPacketsCount()
        {
            try
            {
                return PacketsDbAdapter.Instance.getDataCount();
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("deletePackets: " + e.Message);
            }

            return 0;
        }
        
        /// <summary>
        /// Merges backup packets into the database. If no packets are stored yet, it inserts them
        /// in array order. Otherwise it skips any new packet that has the same Company as a stored
        /// packet and whose Number matches under F.equalsIgnoreCase. If an exception happens
        /// partway through, the inserts already made are kept and an alert is shown.
        /// </summary>
        public static void restore(Packet[] newpackets)
        {
        	try
        	{
                int listLimit = 0;
                bool isReg = CommonFunc.isRegister();

                if (!isReg)
                {
                    listLimit = Config.LIMIT_PACKET_COUNT;
                }

                int count = 0;
                // The stored list is read once, before the loop. It is fetched with the same limit
                // and sort used by getPacketListNotDelivered.
                Packet[] packets = PacketsDbAdapter.Instance.fetchAll(true, listLimit, PacketList.SORT_DATEASC);
                //현재 소포가 없으면 그냥 모두 추가		
                if (packets.Length == 0)
                {
                    for (int i = 0, size = newpackets.Length; i < size; i++)
                    {
                        // count only goes up after an insert. Once an unregistered install reaches
                        // listLimit, the break ends the whole restore, not just the current
                        // packet.
                        if (!isReg && count >= listLimit)
                            break;

                        PacketsDbAdapter.Instance.insertData(newpackets[i]);
                        count++;
                    }
                }
                else
                {
                    for (int i = 0, size = newpackets.Length; i < size; i++)
                    {
                        bool flag = true;

                        for (int j = 0, size2 = packets.Length; j < size2; j++)
                        {
                            // The inner loop looks at every stored packet, and any single match is
                            // enough to clear flag.
                            if (newpackets[i].Company == packets[j].Company &&
                                F.equalsIgnoreCase(newpackets[i].Number, packets[j].Number))
                            {
                                //중복되면 추가하지 않음
                                flag = false;
                            }
                        }
                        //중복되지 않으면 추가
                        if (flag)
                        {
                            // Stored and newly inserted packets count together toward the limit.
                            // For example, with a limit of 5 and 3 stored packets, at most 2 new
                            // packets are inserted.
                            if (!isReg && (count + packets.Length) >= listLimit)
                                break;

                            PacketsDbAdapter.Instance.insertData(newpackets[i]);
                            count++;
                        }
                    }
                }
            }
        	catch(Exception e)
        	{
        		AlertFactory.createErrorAlert("restore: "+ e.Message);
        	}//복원
        	
        }
        

        
        /// <summary>
        /// lastdate is in milliseconds, and 0 means the packet was never updated. For example, a
        /// difference of 150,000 ms gives 2 minutes, 5.5 hours gives 5 hours, and 100 hours gives 4
        /// days, because integer division truncates.
        /// </summary>
        public static string getLastUpdateTime(long lastdate)
        {
        	string str = "";
        	long currentdate = F.currentTimeMillis();
        	long difftime = currentdate - lastdate;
        	
        	// This check comes first, so a lastdate of 0 never reaches the time bands, even though
        	// the difference would be very large.
        	if(lastdate == 0)
        	{
        		str = Locale.get("message_packet_update_notyet");
        	}
        	else if(difftime <= 1000 * 60)
        	{
        		str = Locale.get("message_packet_update_minuteago", new string[]{"1"});
        	}
        	else if(difftime > 1000 * 60 && difftime <= 1000 * 60 * 60)
        	{
        		str = Locale.get("message_packet_update_minutesago", new string[]{(int)(difftime/(1000 * 60))+""});
        	}
        	else if(difftime > 1000 * 60 * 60 && difftime < 1000 * 60 * 60 * 2)
        	{
        		str = Locale.get("message_packet_update_hourago", new string[]{"1"});
        	}
        	else if(difftime >= 1000 * 60 * 60 * 2 && difftime <= 1000 * 60 * 60 * 24)
        	{
        		str = Locale.get("message_packet_update_hoursago", new string[]{(int)(difftime/(1000 * 60 * 60))+""});
        	}
        	else if(difftime > 1000 * 60 * 60 * 24 && difftime < 1000 * 60 * 60 * 24 * 2)
        	{
        		str = Locale.get("message_packet_update_dayago", new string[]{"1"});
        	}
        	else 
        	{
        		str = Locale.get("message_packet_update_daysago", new string[]{(int)(difftime/(1000 * 60 * 60 * 24))+""});
        	}
        	
        	return str;
        }

        /// <summary>
        /// Returns the name of an embedded resource, taken from ResourcesVGA when isVGA is true and
        /// from Resources otherwise. CompanyError and CompanyCaptchaFail share an icon.
        /// InternalError, InvalidApikey and every unlisted status code fall back to the same error
        /// icon.
        /// </summary>
        public static string getIconId(int status, Boolean isVGA)
        {
            string id = "Mitetia.Properties.Resources.icon";
        	
        	// VGA 화면인 경우 VGA 리소스를 사용한다
        	if(isVGA)
        	{
            	id = "Mitetia.Properties.ResourcesVGA.icon";
            
	        	switch (status)
	        	{
	        		case Status.CompanyError:
	        			id = "Mitetia.Properties.ResourcesVGA.status__2";
	        			break;
	        		case Status.CompanyCaptchaFail:
	        			id = "Mitetia.Properties.ResourcesVGA.status__2";
	        			break;
	        		case Status.CompanyNotFound:
	        			id = "Mitetia.Properties.ResourcesVGA.status__3";
	        			break;
	        		case Status.InternalError:
	        			id = "Mitetia.Properties.ResourcesVGA.status__5";
	        			break;
	        		case Status.InvalidApikey:
	        			id = "Mitetia.Properties.ResourcesVGA.status__5";
	        			break;
	        		case Status.Filiale:
	        			id = "Mitetia.Properties.ResourcesVGA.status_0";
	        			break;
	        		case Status.Transport:
	        			id = "Mitetia.Properties.ResourcesVGA.status_1";
	        			break;
	        		case Status.Process:
	        			id = "Mitetia.Properties.ResourcesVGA.status_2";
	        			break;
	        		case Status.Packstation:
	        			id = "Mitetia.Properties.ResourcesVGA.status_3";
	        			break;
	        		case Status.Received:
	        			id = "Mitetia.Properties.ResourcesVGA.status_4";
	        			break;
	        		case Status.Exception:
	        			id = "Mitetia.Properties.ResourcesVGA.status_5";
	        			break;
	        		default :
	        			id = "Mitetia.Properties.ResourcesVGA.status__5";
	        			break;
	        	}
            }
        	// 아닌 경우 QVGA 리소스를 사용한다
        	else
        	{
	        	switch (status)
	        	{
	        		case Status.CompanyError:
	        			id = "Mitetia.Properties.Resources.status__2";
	        			break;
	        		case Status.CompanyCaptchaFail:
	        			id = "Mitetia.Properties.Resources.status__2";
	        			break;
	        		case Status.CompanyNotFound:
	        			id = "Mitetia.Properties.Resources.status__3";
	        			break;
	        		case Status.InternalError:
	        			id = "Mitetia.Properties.Resources.status__5";
	        			break;
	        		case Status.InvalidApikey:
	        			id = "Mitetia.Properties.Resources.status__5";
	        			break;
	        		case Status.Filiale:
	        			id = "Mitetia.Properties.Resources.status_0";
	        			break;
	        		case Status.Transport:
	        			id = "Mitetia.Properties.Resources.status_1";
	        			break;
	        		case Status.Process:
	        			id = "Mitetia.Properties.Resources.status_2";
	        			break;
	        		case Status.Packstation:
	        			id = "Mitetia.Properties.Resources.status_3";
	        			break;
	        		case Status.Received:
	        			id = "Mitetia.Properties.Resources.status_4";
	        			break;
	        		case Status.Exception:
	        			id = "Mitetia.Properties.Resources.status_5";
	        			break;
	        		default :
	        			id = "Mitetia.Properties.Resources.status__5";
	            		break;
	        	}
	        }
        	
        	return id;
        }
        
        /// <summary>
        /// Decides whether a change in status should be reported. The checks run in order and the
        /// first one to match decides the result. The first check relies on the numeric order of
        /// the Status constants between Filiale and Other.
        /// </summary>
        public static bool hasNewStatus(int statusold, int statusnew, bool considerupdatetime, bool shownoti, bool statusdescsame)
        {
        	// 1. 과거 상태가 200번대이면서 새로운 상태가 200번대인 경우 (정상적인 상태에서는 변화가 있는지 관심 가짐)
        	if(statusold == Status.Filiale)
        	{
        		// The upper bound includes Other. getLastStatus, by contrast, excludes Other from
        		// its normal range.
        		if(statusnew > Status.Filiale && statusnew <= Status.Other)
        			return true;
        	}
        	
        	// Reports InvalidApikey every time, even when the status has not changed and whatever
        	// the flags are.
        	if(statusnew == Status.InvalidApikey) return true;
        	
        	// 2. 또는 100번대 오류 상태에서 새로운 100번대 오류 상태
        	switch(statusnew)
        	{
        		case Status.HttpError:
        		case Status.CompanyError:
	        	case Status.Unknown:
	        	case Status.InternalError:
				case Status.CompanyCaptchaFail:
		        	// For these error statuses the result is true only when considerupdatetime is
		        	// set and either the status is unchanged or the old status was Filiale.
		        	// CompanyNotFound is not in this group and goes on to the general checks
		        	// below.
		        	if(statusnew == statusold)
		        	{
		        		//같은 상태이지만 마지막 업데이트 시간을 고려해야할 경우
		        		if(considerupdatetime)
		        			return true;
		        	}
		        	
		        	//이전 상태가 정상도착이면 알려줌
		        	if(considerupdatetime && statusold == Status.Filiale)
		        	{
		        		return true;
		        	}
		        	
		        	// Error statuses return here, so shownoti and statusdescsame never affect
		        	// them.
		        	return false;
        	}
        	
        	// 과거 상태와 새로운 상태가 다른 경우
        	if(statusnew != statusold)
        	{
        		// For example, going from Transport to Process returns true here, whatever the
        		// flags are.
        		return true;
        	}
        	
			//같은 상태이지만 마지막 업데이트 시간을 고려해야할 경우
			if(considerupdatetime)
				return true;
        		
			//shownoti가 참이면 잔여일수를 비교해서 다를 경우 알려줌
			if(shownoti && !statusdescsame)
				return true;
        	
        	// For example, an unchanged Transport status with considerupdatetime false, shownoti
        	// true and statusdescsame false returns true at the check above, not here.
        	return false;
        }
        
        /// <summary>
        /// Statuses from Filiale up to, but not including, Other return the stored LastStatus, with
        /// " (location)" added when requested and the location is not empty. For example, "Arrived"
        /// with location "Hub A" gives "Arrived (Hub A)".
        /// </summary>
        public static string getLastStatus(Packet packet, bool appendLocation)
        {
        	if(packet.Status >= Status.Filiale && packet.Status < Status.Other)
        	{
				// Status View 로 저장된 메세지
				string str = packet.LastStatus;
				
				// 배송 위치 정보 추가
				if(appendLocation && !packet.Location.Equals(""))
				{
					str = str + " (" + packet.Location + ")";
				}

				return str;
        	}
        	else
        	{
        		// The localized error text is used only when no LastStatus was stored. For other
        		// statuses, or when text exists, LastStatus is returned as is, even if it is
        		// empty.
        		if(packet.LastStatus.Length == 0)
        		{
			        // Status View 로 저장되진 않았지만 서버에 대한 오류 상태
			        switch (packet.Status)
			        {
			            case Status.HttpError:
			                return Locale.get("message_status_HttpError");
			            case Status.CompanyError:
			                return Locale.get("message_status_CompanyError");
			            case Status.CompanyNotFound:
			                return Locale.get("message_status_CompanyNotFound");
			            case Status.CompanyIDInvalid:
			                return Locale.get("message_status_CompanyIDInvalid");
			            case Status.Unknown:
			                return Locale.get("message_status_Unknown");
			            case Status.InternalError:
			                return Locale.get("message_status_InternalError");
			            case Status.CompanyCaptchaFail:
			                return Locale.get("message_status_CaptchaFail");
			            case Status.InvalidApikey:
			                return Locale.get("message_status_InvalidApiKey");
			        }
    			}
        	}

            return packet.LastStatus;
        }
        
        /// <summary>
        /// Applies the same location suffix rule to plain strings. An empty location returns
        /// laststatus unchanged.
        /// </summary>
        public static string getLastStatus(string laststatus, string location)
        {
			// 배송 위치 정보 추가
			if(!location.Equals(""))
			{
				laststatus = laststatus + " (" + location + ")";
			}
			
        	return laststatus;
        }
    }
}
