/*
 * Integer status codes shared across the app: 101–111 are API-level results, 300–302 are captcha
 * outcomes, and 200–205 plus 299 are packet states.
 */
using System;

namespace Mitetia.data
{
	public class Status
	{
		//api level
		public const int HttpError = 101;
		public const int CompanyError = 102;
		public const int CompanyNotFound = 103;
		public const int Unknown = 104;
		public const int InternalError = 105;
		public const int CompanyIDInvalid = 106;
		public const int InvalidApikey = 107;
		public const int BackUpSucc = 108;
		public const int BackUpFail = 109;
		public const int AuthFail = 110;
		public const int BackUpNoData = 111;
		/// <summary>
		/// 300–302 are captcha outcomes.
		/// </summary>
		public const int CompanyCaptchaFail = 302;	
		public const int CompanyNotFoundCaptcha = 301;
		/// <summary>
		/// ValidateDialog treats 300 as the only code that comes with a usable captcha image.
		/// </summary>
		public const int CompanyCaptchaSucc = 300;
		
		//packet level
		public const int Filiale = 200;	
		public const int Transport = 201;
		public const int Process = 202;
		public const int Packstation = 203;
		public const int Received = 204;
		public const int Exception = 205;
		/// <summary>
		/// Packet-level code outside the 200–205 run.
		/// </summary>
		public const int Other = 299;
	}
}
