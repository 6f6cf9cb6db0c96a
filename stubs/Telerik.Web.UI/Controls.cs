// Stand-in for Telerik.Web.UI (commercial, not served by any registry here): the controls the
// System Settings page uses, each doing the plain work of a Web Forms control. Not Telerik's code.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Serves the MS AJAX client scripts (Sys.Application, $get, $find) and page methods.
    public class RadScriptManager : ScriptManager
    {
    }

    // Stands in for the AJAX manager; it renders nothing.
    public class RadAjaxManager : Control
    {
    }

    // Render their content, code blocks included.
    public class RadScriptBlock : Control
    {
    }

    public class RadCodeBlock : Control
    {
    }

    public class RadAjaxPanel : Panel
    {
    }

    public class RadTabStrip : WebControl
    {
    }

    public class RadMultiPage : Panel
    {
    }

    public class RadPageView : Panel
    {
    }

    public class RadTextBox : TextBox
    {
    }

    // A check box that validators can validate.
    [ValidationProperty("Checked")]
    public class RadCheckBox : CheckBox
    {
    }

    public class EditorToolBarButton
    {
        public EditorToolBarButton(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class EditorToolBar
    {
        public List<EditorToolBarButton> Buttons { get; } = new List<EditorToolBarButton>();
    }

    // Renders its toolbars' buttons and its HTML content.
    public class RadEditor : WebControl
    {
        public List<EditorToolBar> ToolBars { get; } = new List<EditorToolBar> { new EditorToolBar() };

        public string Content { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (EditorToolBar toolBar in ToolBars)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                foreach (EditorToolBarButton button in toolBar.Buttons)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, button.Name);
                    writer.RenderBeginTag(HtmlTextWriterTag.Button);
                    writer.WriteEncodedText(button.Name);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.Write(Content);
            writer.RenderEndTag();
        }
    }
}
