/*
 * Sends HTTP requests and returns the whole response body as a byte array, or null after an error
 * alert when anything throws. Post can zip and Base64-encode the body before sending and unzip the
 * response. Get appends its parameters to the URL and can unzip the response. Both add the user
 * agent and API key header, use the system proxy when the config asks for it, and abort the
 * request in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Mitetia.utils;


namespace Mitetia.http{
	class ConnectionManager 
	{ 
		/// <summary>
		/// With inzip the string is zipped, Base64-encoded and sent as UTF-8 text; otherwise it is
		/// sent as plain UTF-8 bytes. Any failure yields null, so callers must check the result.
		/// </summary>
		public static byte[] Post(string url, string postData, bool inzip, bool outzip) 
		{ 
			byte[] result = null;
		    HttpWebRequest req = null; 
		   try
		    { 
		        // prepare HTTP POST request 
		        req = (HttpWebRequest)WebRequest.Create(url); 
		        req.Method = "POST"; 
		        req.Accept = "*/*"; 
		        // Timeout is in milliseconds, so 60000 is one minute.
		        req.Timeout = 60000; 
		        req.KeepAlive = false; 
		        req.AllowAutoRedirect = true;
		        req.AllowWriteStreamBuffering = true;
		        if(Mitetia.data.Config.getInstance().Httpproxy){
		        	req.Proxy = System.Net.GlobalProxySelection.Select;
		        }
		        req.ContentType = "application/octet-stream;charset=UTF-8";
		        req.UserAgent = Mitetia.utils.QueryHelper.USERAGENT; 
		        req.Headers.Add(Mitetia.utils.QueryHelper.HEADER_KEY_API, Mitetia.utils.QueryHelper.APIKEY);
		        req.Credentials = CredentialCache.DefaultCredentials;
		        
		        // Write request data to an array of bytes 
		        byte[] postDataInBytes;
		        if(!inzip){
		            postDataInBytes = System.Text.Encoding.UTF8.GetBytes(postData);
		        }else{
		        	postDataInBytes = ZipHelper.Zip(postData);
		        	postDataInBytes = System.Text.Encoding.UTF8.GetBytes(Base64.Encoder(postDataInBytes));
		        }
		        
		        // ContentLength has to be set before GetRequestStream, because HttpWebRequest
		        // rejects the change once the request has started.
		        req.ContentLength = postDataInBytes.Length; 
		        // Write errors are logged, then go on to the error alert below, and null is returned.
		        try{
			        Stream stOut = req.GetRequestStream(); 
			        stOut.Write(postDataInBytes, 0, postDataInBytes.Length); 
			        stOut.Close(); 
		        }catch(Exception ee){
		        	System.Console.Write("Write: " + ee.Message);	
		        	throw;
		        }
		        
		        Stream stIn = req.GetResponse().GetResponseStream();
		        if(outzip){
			        result = ZipHelper.UnZip(stIn);
		        }else{
		        	MemoryStream outStream = new MemoryStream(); 
			        // read response stream from response object 
			        byte[] tempBytes = new byte[4096]; 
			        int i; 
			        // Copies in 4096-byte chunks until Read returns 0, so a 10000-byte body
			        // arrives as 4096, 4096 and 1808 bytes.
			        while ((i = stIn.Read(tempBytes, 0, tempBytes.Length)) > 0) { 
			          outStream.Write(tempBytes, 0, i);} 
			        // create byte array and return it 
			        result = outStream.ToArray(); 
		        }
		        stIn.Close();
		        stIn.Dispose();
		    }catch(Exception ex){
 				AlertFactory.createErrorAlert("Post: " + ex.Message);
				Console.Write("Post: " + ex.Message);
				return null; 
         	}finally{
         		// Runs both after a normal return and after the catch's return null, so the
         		// request is released either way.
         		if(req != null){
	 		        req.Abort();
	 		        req=null;
 		        }
         	}
		    return result;
		} 
		
		public static byte[] Get(string url, string param, bool zip)
		{
			byte[] result;
			HttpWebRequest req = null;
			try{
				// param is joined to url unchanged, so any '?' or escaping must already be in one
				// of the two strings.
				url += param;
				req = WebRequest.Create(url) as HttpWebRequest; 
		        req.Method = "GET"; 
		        req.Timeout = 60000; 
		        if(Mitetia.data.Config.getInstance().Httpproxy){
		        	req.Proxy = System.Net.GlobalProxySelection.Select;
		        }
		        req.ContentType = "application/octet-stream;charset=UTF-8";
		        req.UserAgent = Mitetia.utils.QueryHelper.USERAGENT; 
		        req.Headers.Add(Mitetia.utils.QueryHelper.HEADER_KEY_API, Mitetia.utils.QueryHelper.APIKEY);
		        req.Credentials = CredentialCache.DefaultCredentials;

		        Stream stIn = req.GetResponse().GetResponseStream();
		        if(zip){
			        // zip only controls unzipping the response, since Get sends no body.
			        result = ZipHelper.UnZip(stIn);
		        }else{
		        	MemoryStream outStream = new MemoryStream(); 
			        // read response stream from response object 
			        byte[] tempBytes = new byte[4096]; 
			        int i; 
			        while ((i = stIn.Read(tempBytes, 0, tempBytes.Length)) > 0) { 
			          outStream.Write(tempBytes, 0, i);} 
			        result = outStream.ToArray(); 
		        }
				stIn.Close();
				stIn.Dispose();
			}catch(Exception ex){
 				AlertFactory.createErrorAlert("Get: " + ex.Message);
				Console.Write("Get: " + ex.Message);
				return null; 
         	}finally{
         		if(req != null){
	 		        req.Abort();
	 		        req = null;
 		        }
         	}
         	return result;
		}
	}
}
