/*
 * Turns server XML replies into Packet, Event, Validation and Back objects. Each parser first
 * masks the five predefined entities with enfilter so XmlDocument keeps them as literal text, then
 * loads the document and reads fixed child elements by name. Text fields pass through defilter and
 * then decodeEntities. A missing element or unparsable number throws inside the try; most parsers
 * then raise an error alert and return null, while parseEventXML returns the events read so far
 * without an alert.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Mitetia.utils;

namespace Mitetia.xml
{
    class XMLHandler
    {
        public const String XML_ENCODE = "UTF-8";

        /// <summary>
        /// Marker wrapped around an entity name, e.g. "&amp;amp;" becomes "=/=amp=/="; text that
        /// already arrives in this marker form is also turned into an entity by defilter.
        /// </summary>
        public static String UKEY = "=/=";

        /// <summary>
        /// Returns one Packet per package child of the first packages element, or null on any
        /// failure; a single bad package discards all of them.
        /// </summary>
        public static data.Packet[] parsePacketXML(string content)
        {
            data.Packet[] packets = new data.Packet[0];

            int packetCount = 0;

            try
            {
                // Entities are masked before loading. Otherwise LoadXml would decode them, and
                // then decodeEntities could not be applied evenly.
                content = enfilter(content);

                //找到@"<?xml"
                if (content.IndexOf(@"<?xml") >= 0)
                {
                    // Drops any text before the declaration, since LoadXml rejects content ahead
                    // of it; without a declaration the string is loaded unchanged.
                    content = content.Substring(content.IndexOf(@"<?xml"));
                }

                XmlDocument xmldocc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the reply are not
                // fetched during LoadXml.
                xmldocc.XmlResolver = null;
                xmldocc.LoadXml(content);
                // GetElementsByTagName searches the whole tree, while SelectNodes("package") below
                // takes only direct children of that first match.
                XmlNodeList response = xmldocc.GetElementsByTagName("packages");



                // If no packages element exists, Item(0) is null and the next call throws, ending
                // in the catch.
                XmlNode packages = response.Item(0);

                XmlNodeList packs = packages.SelectNodes("package");

                packetCount = packs.Count;

                packets = new data.Packet[packetCount];

                for (int i = 0; i < packetCount; i++)
                {
                    packets[i] = new data.Packet();

                    XmlNode pack = packs.Item(i);

                    XmlNodeList tags = pack.SelectNodes("status");
                    // Each field takes the first matching child; a missing one gives a null node
                    // whose InnerText throws and fails the whole parse.
                    XmlNode tag = tags.Item(0);
                    // int.Parse throws on empty or non-numeric text, so an empty status also fails
                    // every packet.
                    packets[i].Status = int.Parse(tag.InnerText);

                    tags = pack.SelectNodes("rsid");
                    tag = tags.Item(0);
                    packets[i].RsId = int.Parse(tag.InnerText);

                    tags = pack.SelectNodes("laststatus");
                    tag = tags.Item(0);
                    // Example: masked text "A=/=amp=/=B" is restored to "A&amp;B" by defilter and
                    // then decoded to "A&B".
                    packets[i].LastStatus = decodeEntities(defilter(tag.InnerText));

                    tags = pack.SelectNodes("datestr");
                    tag = tags.Item(0);
                    packets[i].LastDateStr = decodeEntities(defilter(tag.InnerText));

                    tags = pack.SelectNodes("location");
                    tag = tags.Item(0);
                    packets[i].Location = decodeEntities(defilter(tag.InnerText));

                    tags = pack.SelectNodes("date");
                    tag = tags.Item(0);
                    // date must be an integer that fits a long; it is read as digits, with no date
                    // parsing.
                    packets[i].LastDate = long.Parse(tag.InnerText);

                    tags = pack.SelectNodes("url");
                    tag = tags.Item(0);
                    packets[i].NativeUrl = decodeEntities(defilter(tag.InnerText));

                    // events is required even when empty: without it events is null and the parse
                    // fails; with no event children the list is simply empty.
                    XmlNodeList eventlist = pack.SelectNodes("events");
                    XmlNode events = eventlist.Item(0);
                    XmlNodeList event_ = events.SelectNodes("event");
                    int eventCount = event_.Count;
                    List<data.Event> list = new List<data.Event>();
                    for (int j = 0; j < eventCount; j++)
                    {
                        data.Event eve = new data.Event();
                        XmlNode event2 = event_.Item(j);

                        tags = event2.SelectNodes("datestr");
                        tag = tags.Item(0);
                        eve.Datestr = decodeEntities(defilter(tag.InnerText));

                        tags = event2.SelectNodes("location");
                        tag = tags.Item(0);
                        eve.Location = decodeEntities(defilter(tag.InnerText));

                        tags = event2.SelectNodes("desc");
                        tag = tags.Item(0);
                        eve.Desc = decodeEntities(defilter(tag.InnerText));

                        list.Add(eve);
                    }
                    // Replaces the packet's default empty list with the parsed events.
                    packets[i].EventList = list;

                }

                return packets;

            }
            catch (Exception e)
            {
                Console.WriteLine("parsePacketXML: " + e.Message);
                AlertFactory.createErrorAlert("parsePacketXML: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Only these five named entities are masked; numeric character references are still
        /// decoded by LoadXml and so reach callers already decoded.
        /// </summary>
        public static string enfilter(string content)
        {
            // &amp; is masked first; the marker holds no ampersand, so the later replacements
            // cannot match inside it. Example: "&amp;lt;" becomes "=/=amp=/=lt;".
            content = content.Replace("&amp;", UKEY + "amp" + UKEY);
            content = content.Replace("&lt;", UKEY + "lt" + UKEY);
            content = content.Replace("&gt;", UKEY + "gt" + UKEY);
            content = content.Replace("&quot;", UKEY + "quot" + UKEY);
            content = content.Replace("&apos;", UKEY + "apos" + UKEY);
            return content;
        }

        /// <summary>
        /// Inverse of enfilter. Run on a node's InnerText to restore the entity text before
        /// decodeEntities decodes it.
        /// </summary>
        public static string defilter(string content)
        {
            content = content.Replace(UKEY + "amp" + UKEY, "&amp;");
            content = content.Replace(UKEY + "lt" + UKEY, "&lt;");
            content = content.Replace(UKEY + "gt" + UKEY, "&gt;");
            content = content.Replace(UKEY + "quot" + UKEY, "&quot;");
            content = content.Replace(UKEY + "apos" + UKEY, "&apos;");
            return content;
        }

        /// <summary>
        /// Decodes the five predefined XML entities. "&amp;amp;" is replaced last, so
        /// "&amp;amp;lt;" becomes "&amp;lt;" and is not decoded a second time.
        /// </summary>
        public static string decodeEntities(string content)
        {
            content = content.Replace("&lt;", "<");
            content = content.Replace("&gt;", ">");
            content = content.Replace("&quot;", "\"");
            content = content.Replace("&apos;", "'");
            content = content.Replace("&amp;", "&");
            return content;
        }

        /// <summary>
        /// Unlike the other parsers, this one does not trim text before an XML declaration, and on
        /// failure it returns the events gathered before the error instead of null.
        /// </summary>
        public static List<data.Event> parseEventXML(string content)
        {
            content = enfilter(content);
            List<data.Event> list = new List<data.Event>();
            try
            {
                XmlDocument xmldocc = new XmlDocument();
                xmldocc.XmlResolver = null;
                xmldocc.LoadXml(content);
                // The first events element at any depth is used; if none exists, the catch returns
                // an empty list.
                XmlNodeList response = xmldocc.GetElementsByTagName("events");

                XmlNode events = response.Item(0);

                XmlNodeList eventNodes = events.SelectNodes("event");

                int eventCount = eventNodes.Count;
                for (int j = 0; j < eventCount; j++)
                {
                    data.Event eve = new data.Event();
                    XmlNode event2 = eventNodes.Item(j);

                    XmlNodeList tags = event2.SelectNodes("datestr");
                    XmlNode tag = tags.Item(0);
                    eve.Datestr = decodeEntities(defilter(tag.InnerText));

                    tags = event2.SelectNodes("location");
                    tag = tags.Item(0);
                    eve.Location = decodeEntities(defilter(tag.InnerText));

                    tags = event2.SelectNodes("desc");
                    tag = tags.Item(0);
                    eve.Desc = decodeEntities(defilter(tag.InnerText));

                    list.Add(eve);
                }

                return list;
            }
            catch (Exception e)
            {
                Console.WriteLine("parseEventXML: " + e.Message);
                return list;
            }
        }

        /// <summary>
        /// Reads one valid element into a Validation; code and type must be integers, and image,
        /// session and p0 to p3 must all be present, or null is returned.
        /// </summary>
        public static data.Validation parseValidationXML(string content)
        {
            data.Validation valid = new data.Validation();
            try
            {

            
                content = enfilter(content);

                //找到@"<?xml"
                if (content.IndexOf(@"<?xml") >= 0)
                {
                    content = content.Substring(content.IndexOf(@"<?xml"));
                }

                XmlDocument xmldocc = new XmlDocument();
                xmldocc.XmlResolver = null;
                xmldocc.LoadXml(content);
                XmlNodeList response = xmldocc.GetElementsByTagName("valid");
             
                XmlNode validation = response.Item(0);


                XmlNodeList tags = validation.SelectNodes("code");
                XmlNode tag = tags.Item(0);
                valid.Code = Int32.Parse(tag.InnerText);

                tags = validation.SelectNodes("type");
                tag = tags.Item(0);
                valid.Type = Int32.Parse(tag.InnerText);

                tags = validation.SelectNodes("image");
                tag = tags.Item(0);
                valid.Image = decodeEntities(defilter(tag.InnerText));

                tags = validation.SelectNodes("session");
                tag = tags.Item(0);
                valid.Session = decodeEntities(defilter(tag.InnerText));

                tags = validation.SelectNodes("p0");
                tag = tags.Item(0);
                valid.P0 = decodeEntities(defilter(tag.InnerText));

                tags = validation.SelectNodes("p1");
                tag = tags.Item(0);
                valid.P1 = decodeEntities(defilter(tag.InnerText));

                tags = validation.SelectNodes("p2");
                tag = tags.Item(0);
                valid.P2 = decodeEntities(defilter(tag.InnerText));

                tags = validation.SelectNodes("p3");
                tag = tags.Item(0);
                valid.P3 = decodeEntities(defilter(tag.InnerText));

                return valid;
            }
            catch (Exception e)
            {
                Console.WriteLine("parseValidationXML: " + e.Message);
                AlertFactory.createErrorAlert("parseValidationXML: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads a backup element into a Back: code as int, modified as long, name decoded.
        /// </summary>
        public static data.Back parseBackXML(string content)
        {
            data.Back backup = new data.Back();

            try
            {
                content = enfilter(content);

                //找到@"<?xml"
                if (content.IndexOf(@"<?xml") >= 0)
                {
                    content = content.Substring(content.IndexOf(@"<?xml"));
                }

                XmlDocument xmldocc = new XmlDocument();
                xmldocc.XmlResolver = null;
                xmldocc.LoadXml(content);
                XmlNodeList response = xmldocc.GetElementsByTagName("backup");

                XmlNode backupNode = response.Item(0);


                XmlNodeList tags = backupNode.SelectNodes("code");
                XmlNode tag = tags.Item(0);
                backup.Code = Int32.Parse(tag.InnerText);

                tags = backupNode.SelectNodes("modified");
                tag = tags.Item(0);
                backup.Modified = long.Parse(tag.InnerText);

                tags = backupNode.SelectNodes("name");
                tag = tags.Item(0);
                backup.Name = decodeEntities(defilter(tag.InnerText));

                tags = backupNode.SelectNodes("raw");
                tag = tags.Item(0);
                // raw is kept exactly as its InnerText, without defilter or decodeEntities, so any
                // masked entity stays in its =/=name=/= form.
                backup.Rawdata = tag.InnerText;

                return backup;
            }
            catch (Exception e)
            {
                Console.WriteLine("parseBackXML: " + e.Message);
                AlertFactory.createErrorAlert("parseBackXML: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds packets from a pks list: c fills Company, n Note, i Number, l LoadEvent, p
        /// Params and s Status.
        /// </summary>
        public static data.Packet[] parseRawBackXML(string content)
        {
            data.Packet[] packets = new data.Packet[0];

            try
            {
                content = enfilter(content);

                //找到@"<?xml"
                if (content.IndexOf(@"<?xml") >= 0)
                {
                    content = content.Substring(content.IndexOf(@"<?xml"));
                }

                XmlDocument xmldocc = new XmlDocument();
                xmldocc.XmlResolver = null;
                xmldocc.LoadXml(content);
                XmlNodeList response = xmldocc.GetElementsByTagName("pks");

                XmlNode packages = response.Item(0);

                XmlNodeList packs = packages.SelectNodes("pk");

                int packetCount = packs.Count;

                packets = new data.Packet[packetCount];
                
                for (int i = 0; i < packetCount; i++)
                {
                    packets[i] = new data.Packet();

                    XmlNode pack = packs.Item(i);

                    XmlNodeList tags = pack.SelectNodes("c");
                    XmlNode tag = tags.Item(0);
                    packets[i].Company = Int32.Parse(tag.InnerText);

                    tags = pack.SelectNodes("n");
                    tag = tags.Item(0);
                    packets[i].Note = decodeEntities(defilter(tag.InnerText));

                    tags = pack.SelectNodes("i");
                    tag = tags.Item(0);
                    packets[i].Number = decodeEntities(defilter(tag.InnerText));

                    tags = pack.SelectNodes("l");
                    tag = tags.Item(0);
                    // Only the exact text "1" sets LoadEvent; "true", "01" or " 1" leave it false.
                    packets[i].LoadEvent = tag.InnerText.Equals("1") ? true : false;

                    tags = pack.SelectNodes("p");
                    tag = tags.Item(0);
                    // p is passed on without defilter or decodeEntities, so decodeData4RawParams
                    // receives the masked text.
                    packets[i].Params = utils.PacketHelper.decodeData4RawParams(tag.InnerText);

                    // Status is optional: a missing or non-numeric s is only logged, and the
                    // packet keeps its default Status.Filiale.
                    try
                    {
                        tags = pack.SelectNodes("s");
                        tag = tags.Item(0);
                        packets[i].Status = Int32.Parse(tag.InnerText);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("parseRawBackXML: " + e.Message);
                    }
                }

                // An empty pks element gives an empty array rather than null; null means the
                // document or a required tag failed.
                return packets;
            }
            catch (Exception e)
            {
                Console.WriteLine("parseRawBackXML: " + e.Message);
                AlertFactory.createErrorAlert("parseRawBackXML: " + e.Message);
                return null;
            }
        }
    }
}
