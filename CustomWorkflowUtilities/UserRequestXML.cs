/*
 * Gathers a user's access request from bound workflow properties and writes it as one XML file to
 * a folder read from the SavePath resource. The constructor builds a single child code activity
 * whose ExecuteCode handler is GenerateXML, so the whole job runs when the sequence reaches that
 * step. GenerateXML splits the account into domain and user ID, stamps the current local date and
 * time, builds a UserAccessRequest/UserRequest tree with ten value elements, and saves it. Any
 * exception from parsing or saving propagates out of the handler and faults the activity.
 */
using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Activities;
using System.Xml;

namespace CustomWorkflowUtilities
{
    public partial class UserRequestXML : SequenceActivity
    {

        #region Public Dependency Fields

        //Public declaration of the input variables used in the activity
        public static DependencyProperty UserNTIDProperty = DependencyProperty.Register("UserNTID", typeof(string), typeof(UserRequestXML));
        /// <summary>
        /// Each registration backs the same-named CLR property below, so the value lives per
        /// activity instance and can be bound to workflow variables in the designer.
        /// </summary>
        public static DependencyProperty UserFullNameProperty = DependencyProperty.Register("UserFullName", typeof(string), typeof(UserRequestXML));
        public static DependencyProperty UserEmailProperty = DependencyProperty.Register("UserEmail", typeof(string), typeof(UserRequestXML));
        public static DependencyProperty UserCostCenterProperty = DependencyProperty.Register("UserCostCenter", typeof(string), typeof(UserRequestXML));
        public static DependencyProperty ApproverFullNameProperty = DependencyProperty.Register("ApproverFullName", typeof(string), typeof(UserRequestXML));
        public static DependencyProperty ApproverEmailProperty = DependencyProperty.Register("ApproverEmail", typeof(string), typeof(UserRequestXML));
        /// <summary>
        /// The three site flags are stored as booleans and written out as the text "True" or
        /// "False" by Boolean.ToString.
        /// </summary>
        public static DependencyProperty PersonalSiteProperty = DependencyProperty.Register("PersonalSite", typeof(bool), typeof(UserRequestXML));
        public static DependencyProperty TechnicalSiteProperty = DependencyProperty.Register("TechnicalSite", typeof(bool), typeof(UserRequestXML));
        public static DependencyProperty BusinessSiteProperty = DependencyProperty.Register("BusinessSite", typeof(bool), typeof(UserRequestXML));
       


        /// <summary>
        /// The workflow designer's validation demands a binding for Required properties (the
        /// account, approver name, approver email and the three site flags), while full name,
        /// e-mail and cost centre may be left unbound.
        /// </summary>
        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the user's NT ID.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string UserNTID
        {
            get
            {
                // Reads the value held in the dependency property store for this instance, not a
                // backing field.
                return ((string)(base.GetValue(UserNTIDProperty)));
            }
            set
            {
                base.SetValue(UserNTIDProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Optional)]
        [Description("Enter a variable for storing the user's full name.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string UserFullName
        {
            get
            {
                return ((string)(base.GetValue(UserFullNameProperty)));
            }
            set
            {
                base.SetValue(UserFullNameProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Optional)]
        [Description("Enter a variable to store the user's email address.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string UserEmail
        {
            get
            {
                return ((string)(base.GetValue(UserEmailProperty)));
            }
            set
            {
                base.SetValue(UserEmailProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Optional)]
        [Description("Enter a variable to store the user's cost center.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string UserCostCenter
        {
            get
            {
                return ((string)(base.GetValue(UserCostCenterProperty)));
            }
            set
            {
                base.SetValue(UserCostCenterProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the approver's full name.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ApproverFullName
        {
            get
            {
                return ((string)(base.GetValue(ApproverFullNameProperty)));
            }
            set
            {
                base.SetValue(ApproverFullNameProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the approver's email.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ApproverEmail
        {
            get
            {
                return ((string)(base.GetValue(ApproverEmailProperty)));
            }
            set
            {
                base.SetValue(ApproverEmailProperty, value);
            }
        }
        
        /// <summary>
        /// Value-type properties cast the stored object back to bool on every read.
        /// </summary>
        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the approver's email.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool PersonalSite
        {
            get
            {
                return ((bool)(base.GetValue(PersonalSiteProperty)));
            }
            set
            {
                base.SetValue(PersonalSiteProperty, value);
            }
        }
        
        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the approver's email.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TechnicalSite
        {
            get
            {
                return ((bool)(base.GetValue(TechnicalSiteProperty)));
            }
            set
            {
                base.SetValue(TechnicalSiteProperty, value);
            }
        }
        
        [ValidationOption(ValidationOption.Required)]
        [Description("Enter a variable to store the approver's email.")]
        [Category("InputValues")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool BusinessSite
        {
            get
            {
                return ((bool)(base.GetValue(BusinessSiteProperty)));
            }
            set
            {
                base.SetValue(BusinessSiteProperty, value);
            }
        }

        #endregion

    /// <summary>
    /// Creating the activity wires generateXML into the sequence, so GenerateXML runs each time
    /// this activity executes.
    /// </summary>
    public UserRequestXML()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs as the ExecuteCode handler; it reads the bound properties at run time, so they must
        /// already hold their values when the step executes.
        /// </summary>
        public void GenerateXML(object sender, EventArgs e)
        {

            // The resource value is joined straight onto the file name, so it has to end with a
            // directory separator or the file lands beside the folder with a merged name.
            String filePath = global::UserRequestXML.Properties.Resources.SavePath.ToString();
            
            int index = UserNTID.IndexOf("\\");
            int stringLength = UserNTID.Length - 1;
            String domain = UserNTID.Substring(0, index);
            String userID = UserNTID.Substring(index + 1, (stringLength - index));

            
            String xmlFileNameTime;
            // Both parts follow the current culture's formats; slashes in the date and colons and
            // spaces in the time become hyphens so the stamp is usable in a file name, e.g. a time
            // of "2:05:09 PM" becomes "2-05-09-PM". Other separators a culture may use are left
            // unchanged.
            xmlFileNameTime = DateTime.Now.Date.ToShortDateString().Replace("/","-") + "_" + DateTime.Now.ToLongTimeString().Replace(":", "-").Replace(" ", "-");
            

            //Declare XML creation variables
            XmlDocument doc = new System.Xml.XmlDocument();
            XmlDeclaration xmldecl;
            XmlElement root, userAccessRequest, userDomain, userID_XML, userFullName, userEmail, userCostCenter, approverName, approverEmail, personalSite, technicalSite, businessSite;
            XmlText userDomainText, userIDText, userFullNameText, userEmailText, userCostCenterText, approverNameText, approverEmailText, personalSiteText, technicalSiteText, businessSiteText;
            //Create necessary nodes
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            // The declaration is inserted while the document is still empty, so it ends up as the
            // first node, ahead of this root once the root is appended.
            root = doc.CreateElement("UserAccessRequest");
            userAccessRequest = doc.CreateElement("UserRequest");
            // These element names, together with the append order further down, set the exact
            // layout of the saved file.
            userDomain = doc.CreateElement("UserDomain");
            userID_XML = doc.CreateElement("UserID");
            userFullName = doc.CreateElement("UserFullName");
            userEmail = doc.CreateElement("UserEmail");
            userCostCenter = doc.CreateElement("UserCostCenter");
            approverName = doc.CreateElement("ApproverName");
            approverEmail = doc.CreateElement("ApproverEmail");
            personalSite = doc.CreateElement("PersonalSite");
            technicalSite = doc.CreateElement("TechnicalSite");
            businessSite = doc.CreateElement("BusinessSite");
            //Create text nodes to put the values in
            userDomainText = doc.CreateTextNode(domain);
            // Domain and user ID come from the split account; the remaining text comes straight
            // from the bound properties, and optional ones may be unbound.
            userIDText = doc.CreateTextNode(userID);
            userFullNameText = doc.CreateTextNode(UserFullName);
            userEmailText = doc.CreateTextNode(UserEmail);
            userCostCenterText = doc.CreateTextNode(UserCostCenter);
            approverNameText = doc.CreateTextNode(ApproverFullName);
            approverEmailText = doc.CreateTextNode(ApproverEmail);
            // The site flags become their text form here so they can sit in text nodes like the
            // other values.
            personalSiteText = doc.CreateTextNode(PersonalSite.ToString());
            technicalSiteText = doc.CreateTextNode(TechnicalSite.ToString());
            businessSiteText = doc.CreateTextNode(BusinessSite.ToString());
            //Assemble the document
            doc.InsertBefore(xmldecl, doc.DocumentElement);
            //Add to the root
            doc.AppendChild(root);
            //Add to the user access request node
            doc.DocumentElement.PrependChild(userAccessRequest);
            //Now add all the rest
            userAccessRequest.AppendChild(userDomain);
            // Appending in this order fixes the child order of UserRequest: domain, user ID, full
            // name, e-mail, cost centre, approver name, approver e-mail, then the three site
            // flags.
            userAccessRequest.AppendChild(userID_XML);
            userAccessRequest.AppendChild(userFullName);
            userAccessRequest.AppendChild(userEmail);
            userAccessRequest.AppendChild(userCostCenter);
            userAccessRequest.AppendChild(approverName);
            userAccessRequest.AppendChild(approverEmail);
            userAccessRequest.AppendChild(personalSite);
            userAccessRequest.AppendChild(technicalSite);
            userAccessRequest.AppendChild(businessSite);
            //Add the text to the nodes above!
            userDomain.AppendChild(userDomainText);
            // Text nodes can be attached after their elements are already in the tree, because
            // every node was created by the same document.
            userID_XML.AppendChild(userIDText);
            userFullName.AppendChild(userFullNameText);
            userEmail.AppendChild(userEmailText);
            userCostCenter.AppendChild(userCostCenterText);
            approverName.AppendChild(approverNameText);
            approverEmail.AppendChild(approverEmailText);
            personalSite.AppendChild(personalSiteText);
            technicalSite.AppendChild(technicalSiteText);
            businessSite.AppendChild(businessSiteText);
            // Example name: UserAccessRequest_CORP-user1_ followed by the hyphenated stamp and
            // ".xml". Because the stamp has one-second resolution, two requests for the same
            // account within the same second share a name, and Save replaces an existing file.
            doc.Save(filePath + "UserAccessRequest_" + domain + "-" + userID + "_" + xmlFileNameTime + ".xml");

        }
    }
}
