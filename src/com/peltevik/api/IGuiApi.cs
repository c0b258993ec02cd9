/*
 * Declares the dialog and progress-bar calls a GUI provider exposes; each dialog call returns an
 * XMLEntity result, and ShowProgressBar instead returns an IMapProgressBar handle for the caller
 * to drive.
 */
namespace com.peltevik.api
{
    /**
     * Peltevik GUI API Interface
     **/
    public interface IGuiApi
    {
        XMLEntity ShowYesNoDlg(string title, string mesg, int timeout);
        XMLEntity ShowOKCancelDlg(string title, string mesg, int timeout);
        XMLEntity ShowInfoDlg(string title, string mesg, int timeout);
        /// <summary>
        /// The list-style dialogs take their choices as a JSInterp Array rather than a .NET
        /// collection.
        /// </summary>
        XMLEntity ShowInputDlg(string title, string mesg, com.peltevik.JSInterp.Array jslist, int timeout);
        IMapProgressBar ShowProgressBar(string title, string mesg, int length);
        XMLEntity ShowEditDlg(string title, string mesg, int timeout);
        XMLEntity ShowListDlg(string title, string mesg, com.peltevik.JSInterp.Array jslist, int timeout);
        XMLEntity ShowMultiSelectListDlg(string title, string mesg, com.peltevik.JSInterp.Array jslist, int timeout);
        XMLEntity ShowLoadFileDlg(string title, string dir, int timeout);
        XMLEntity ShowSaveFileDlg(string title, string dir, int timeout);
        XMLEntity ShowFileDlg(string title);
        XMLEntity ShowFileDialog(string title, string dir, int timeout, int x);
    } //IGuiApi
}
