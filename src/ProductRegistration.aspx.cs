/*
 * Handles a posted product registration: it reads the first line of the request body, HTML-decodes
 * it, parses it as XML rooted at Registration, reads twelve child elements, and replies with a
 * plain-text thank-you. All the work happens in Page_Load, which OnInit attaches to the page's
 * Load event through the designer wiring.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;

namespace ProductRegistration
{
	public class ProductRegistration : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{

            StreamReader reader = new StreamReader(Request.InputStream);
            // Only the first line of the body is read, so a payload with line breaks is cut off at
            // the first one.
            string strRegistration = reader.ReadLine();
            Response.ContentType = "text/plain";

            XmlDocument xmlRegistration = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the XML
            // names.
            xmlRegistration.XmlResolver = null;
            // Decoding must precede parsing, so markup sent entity-encoded, such as
            // &lt;Registration&gt;, becomes parseable XML.
            strRegistration = HttpUtility.HtmlDecode(strRegistration);
            xmlRegistration.LoadXml(strRegistration);

            // Each path is relative to the document node, so the root element must be
            // Registration. If an element is missing, SelectSingleNode returns null and the
            // InnerText access throws.
            string strFirstName = xmlRegistration.SelectSingleNode("Registration/FirstName").InnerText;
            string strLastName = xmlRegistration.SelectSingleNode("Registration/LastName").InnerText;
            string strCompanyName = xmlRegistration.SelectSingleNode("Registration/CompanyName").InnerText;
            string strAddress = xmlRegistration.SelectSingleNode("Registration/Address").InnerText;
            string strAptSuite = xmlRegistration.SelectSingleNode("Registration/AptSuite").InnerText;
            string strCity = xmlRegistration.SelectSingleNode("Registration/City").InnerText;
            string strState = xmlRegistration.SelectSingleNode("Registration/State").InnerText;
            string strZip = xmlRegistration.SelectSingleNode("Registration/Zip").InnerText;
            string strCountry = xmlRegistration.SelectSingleNode("Registration/Country").InnerText;
            string strPhoneAreaCode = xmlRegistration.SelectSingleNode("Registration/PhoneAreaCode").InnerText;
            string strPhone = xmlRegistration.SelectSingleNode("Registration/Phone").InnerText;
            string strEmail = xmlRegistration.SelectSingleNode("Registration/EMail").InnerText;
 
            Response.Write("Thank-you for registering!");

            // Ends the response.
            Response.End();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached before the
		/// page lifecycle reaches Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
