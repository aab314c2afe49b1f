/*
 * Carries one captcha check: the image, session and code, plus four string slots P0 to P3. A fresh
 * instance has type TYPE_CAPTCHA_IMAGE, empty strings and a Code of Status.CompanyCaptchaFail. It
 * therefore reads as failed until Code is set.
 */
namespace Mitetia.data
{
    using System;

    public class Validation
    {
        /// <summary>
        /// Key names whose values are the same text as the constant names.
        /// </summary>
        public static string KEY_SESSION = "KEY_SESSION";
        public static string KEY_CODEFROMUSER = "KEY_CODEFROMUSER";
        public static string KEY_P0 = "KEY_P0";
        public static string KEY_P1 = "KEY_P1";
        public static string KEY_P2 = "KEY_P2";
        public static string KEY_P3 = "KEY_P3";

        /// <summary>
        /// The only type constant declared here, and the default of Type.
        /// </summary>
        public static int TYPE_CAPTCHA_IMAGE = 0;

        private int type = Validation.TYPE_CAPTCHA_IMAGE;
        private string image = "";
        private string session = "";
        /// <summary>
        /// Starts as the failure status, so an instance that is never filled in does not report
        /// success.
        /// </summary>
        private int code = Status.CompanyCaptchaFail;
        private string p0 = "";
        private string p1 = "";
        private string p2 = "";
        private string p3 = "";

        public string Image
        {
            get { return image; }
            set { image = value; }
        }

        public string Session
        {
            get { return session; }
            set { session = value; }
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public string P0
        {
            get { return p0; }
            set { p0 = value; }
        }

        public string P1
        {
            get { return p1; }
            set { p1 = value; }
        }

        public string P2
        {
            get { return p2; }
            set { p2 = value; }
        }


        public string P3
        {
            get { return p3; }
            set { p3 = value; }
        }
    }
}
