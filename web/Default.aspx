<%@ Page Language="C#" %>
<%@ Register TagPrefix="gd" Namespace="Groupdocs.Web.UI.Assembly.CompositeControls" Assembly="Enterprise" %>
<!DOCTYPE html>
<html>
<head><title>Questionnaire builder</title></head>
<body>
    <gd:QuestionnaireBuilderControl ID="builder" runat="server" TemplatePath="questionnaire-template.docx" ImagesQuality="90" />
</body>
</html>
