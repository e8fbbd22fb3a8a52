/*
 * A Web Forms composite control that renders the questionnaire builder widget. OnInit checks a
 * view state flag; while it is unset, a self-hosted control sets the storage root, initializes
 * WidgetFactory and registers its ID, and then the flag is set. At render time the control
 * optionally emits the style and script loader blocks. It then wraps the builder widget markup,
 * configured from its template, name, output XML and quality properties, in a div keyed by
 * UniqueID. Handlers for SavingQuestionnaire are added and removed without locks.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Groupdocs.Web.Helpers.Common;
using Groupdocs.Web.UI.Assembly.Widgets;

namespace Groupdocs.Web.UI.Assembly.CompositeControls
{
    public class QuesionnaireSavingEventArgs : EventArgs
    {



    }

    /// <summary>
    /// Server side control for questionnaire builder
    /// </summary>
    [DefaultProperty("TemplatePath")]
    [ToolboxData("<{0}:QuestionnaireBuilder runat=\"server\" />")]

    [DefaultEvent("SavingQuestionnaire")]
    [AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class QuestionnaireBuilderControl : CompositeControl
    {
        /// <summary>
        /// Backing delegate for SavingQuestionnaire; it stays null until the first handler is
        /// added.
        /// </summary>
        private SavingEventHandler _savingHandler = null;
        
        public event SavingEventHandler SavingQuestionnaire
        {
            // Lock-free add: the handler is combined with the current delegate, and the result is
            // published only if no other thread changed the field in the meantime; otherwise the
            // loop retries with the value CompareExchange returned.
            add
            {
                SavingEventHandler handler = _savingHandler;
                SavingEventHandler compareHandler;
                do
                {
                    compareHandler = handler;
                    SavingEventHandler combinedHandler = (SavingEventHandler)System.Delegate.Combine(compareHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _savingHandler, combinedHandler, compareHandler);
                } while (handler != compareHandler);
                
            }
            // Works like add. Removing a handler that was never added leaves the delegate
            // unchanged, and the loop ends after one pass.
            remove
            {
                SavingEventHandler handler = _savingHandler;
                SavingEventHandler compareHandler;
                do
                {
                    compareHandler = handler;
                    SavingEventHandler removedHandler = (SavingEventHandler)System.Delegate.Remove(compareHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _savingHandler, removedHandler, compareHandler);
                } while (handler != compareHandler);

            }
        }

        /// <summary>
        /// The value is kept in this class's own field and is not passed to the base ID setter.
        /// </summary>
        private string _id;
        /// <summary>
        /// Questionnaire builder controll ID
        /// </summary>
        public override string ID { get { return _id; } set { _id = value; } }

        private string _templatePath;

        /// <summary>
        /// Path to the merge template
        /// </summary>
        [Description("Path to the merge template")]
        public string TemplatePath
        {
            get { return _templatePath; }
            set { _templatePath = value; }
        }

        private string _name;
        /// <summary>
        /// Questionnaire name
        /// </summary>
        [Description("Questionnaire name")]
        public string QuestionnaireName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Output xml name
        /// </summary>
        [Description("Output xml name")]
        public string OutputXml
        {
            get 
            {
                // Fills in a default output name lazily and keeps it in view state: template path
                // C:\t\Form.docx gives Form.assembly, and a null template path gives ".assembly".
                String outputXmlPath = (String)this.ViewState["assembly.outputXml"];
                if (string.IsNullOrEmpty(outputXmlPath))
                {
                    String filemameWithoutExtension = Path.GetFileNameWithoutExtension(this.TemplatePath);
                    this.ViewState["assembly.outputXml"] = String.Format("{0}.assembly", filemameWithoutExtension);
                }
                return (string)this.ViewState["assembly.outputXml"];  
            }

            set { this.ViewState["assembly.outputXml"] = value; }
        }

        /// <summary>
        /// Starts at 90, the value the DefaultValue attribute below names.
        /// </summary>
        private byte _imagesQuality = 90;

        /// <summary>
        /// Images quality render by Assembly engine. Default value is 90
        /// </summary>
        [DefaultValue((byte)90)]
        [Description("Images quality render by Assembly engine. Default value is 90")]
        public byte ImagesQuality { get { return _imagesQuality; } set { _imagesQuality = value; } }

        /// <summary>
        /// Is current control self hosted
        /// </summary>
        [Description("")]
        [DefaultValue(true)]
        public bool IsSelfHosted
        {
            get 
            {
                // A missing view state entry counts as true, so the control is self hosted unless
                // this is set to false.
                var value = this.ViewState["assembly.isSelfHosted"];
                if (value == null ){
                    return true;
                }

                return (bool)this.ViewState["assembly.isSelfHosted"];
            }
            set { this.ViewState["assembly.isSelfHosted"] = value; }
        }

        private String _storagePath;
        /// <summary>
        /// Path to the documents storage
        /// </summary>
        [Description("Path to the documents storage")]
        public String StoragePath { get { return _storagePath; } set { _storagePath = value; } }

        /// <summary>
        /// With no ViewState entry, this counts as not initialized, so the block in OnInit runs
        /// until the flag has been stored as true.
        /// </summary>
        private bool IsInitialized()
        {
            var value = this.ViewState["assembly.isInitialized"];
            if (value == null){
                return false;
            }

            return (bool)this.ViewState["assembly.isInitialized"];
        }

        private void setInitialized(bool value)
        {
            this.ViewState["assembly.isInitialized"] = value;
        }

        /// <summary>
        /// OnInit event of QuestionnaireBuilder control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            if (!this.IsInitialized())
            {
                // In self-hosted mode, the storage root is set before WidgetFactory.Initialize
                // runs, and this control's ID is registered after it.
                if (IsSelfHosted){
                    WidgetFactory.SetRootStoragePath(StoragePath);
                    WidgetFactory.Initialize();
                    WidgetFactory.RegisterSelfHostInstance(ID);
                }

                if (!string.IsNullOrWhiteSpace(OutputXml))
                {
                }

                this.setInitialized(true);
            }

            base.OnInit(e);
        }

        /// <summary>
        /// OnLoad event of QuestionnaireBuilder control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            return base.OnBubbleEvent(source, args);
        }

        /// <summary>
        /// Render method for QuestionnaireBuilder control
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            // All markup is collected first and written in one call, followed by whatever the base
            // class renders.
            StringBuilder sb = new StringBuilder();

            if(IsSelfHosted){
                // Each loader sets the shared WidgetFactory handler flag to true as it is created.
                // Append(object) then calls its ToString to produce the tags.
                sb.Append(WidgetFactory.CreateStylesLoadBlock().UseHttpHandlers(true));
                sb.Append(WidgetFactory.CreateScriptsLoadBlock().UseHttpHandlers(true));
            }
            
            // The wrapper div and the widget key both use UniqueID, so two builders on one page
            // get separate widgets.
            sb.Append(String.Format("<div id='{0}'>", this.UniqueID));

            // The result of the whole builder chain is cast to QuestionnaireBuilderWidget; any
            // other runtime type throws InvalidCastException.
            QuestionnaireBuilderWidget qb = (QuestionnaireBuilderWidget)WidgetFactory.AssemblyBuilder(Self.SELF_BUILDER_PREFIX + this.UniqueID)
                .TemplateName(TemplatePath)
                .OutputName(QuestionnaireName)
                .OutputXml(OutputXml)
                .Quality(ImagesQuality);
            
            sb.Append(qb.ToHtmlString());
            sb.Append("</div>");
            writer.Write(sb.ToString());

            base.Render(writer);
        }
    }
}
