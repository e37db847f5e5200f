/// <summary>
/// A window with only the shared show and hide of Gui.
/// </summary>
public class QuestGUI : Gui {
}
