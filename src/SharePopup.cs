/// <summary>
/// The Share popup, opened at a level's end on the levels that the cloud data names.
/// </summary>
public class SharePopup : Popup<SharePopup> {
}
