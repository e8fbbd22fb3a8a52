namespace Groupdocs.Web.UI.Assembly.CompositeControls
{
    /// <summary>
    /// Represents the event handler delegate for QuestionnaireSaving event
    /// </summary>
    public delegate void SavingEventHandler(object sender, QuesionnaireSavingEventArgs args);
}
