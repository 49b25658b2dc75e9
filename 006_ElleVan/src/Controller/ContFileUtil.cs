/*
 * Shows file dialogs for choosing a table data file to open or a user table file to save, and
 * returns the chosen full path, or an empty string if the dialog is cancelled. Both dialogs start
 * in the folder held by Framework.Models. On OK they write the chosen file's folder back, so the
 * next open or save dialog starts where the last one ended. ShowWriteError reports a failed write
 * in a message box, but only when not under remote control.
 */
using System.Windows.Forms;
using System.IO;


namespace ElleVan.Controller
{
    class ContFileUtil
    {
        public static string GetOpenFileName( )
        {
            // Stays empty unless the user confirms, so callers must treat an empty result as a
            // cancel.
            string fileName = string.Empty;

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.FileName = string.Empty;

            openFile.InitialDirectory = Framework.Models.GetMaskFilePath();

            openFile.Filter = "Table Data File(*.mask)|*.mask|User Table Data File(*.umsk)|*.umsk";
            // FilterIndex is 1-based, so the *.mask filter is preselected; the user can still
            // switch to *.umsk.
            openFile.FilterIndex = 1;
        
            openFile.Title = "Select file";
            openFile.RestoreDirectory = false;

            if ( openFile.ShowDialog( ) == DialogResult.OK )
            {
                // 開いたファイルの FileName、ディレクトリを記憶する
                var directoryPath = Path.GetDirectoryName( openFile.FileName );
                Framework.Models.SetMaskFilePath( directoryPath );

                fileName = openFile.FileName;
            }

            return fileName;
        }

        public static string GetSaveFileName( )
        {
            string fileName = string.Empty;
            SaveFileDialog saveFile = new SaveFileDialog();

            // Proposed default name; *.umsk is the only filter offered, so saves are always user
            // table files.
            saveFile.FileName = "User.umsk";

            saveFile.InitialDirectory = Framework.Models.GetMaskFilePath();

            saveFile.Filter = "User Table Data File(*.umsk)|*.umsk";
            saveFile.FilterIndex = 1;
            
            saveFile.Title = "Set file name";
            saveFile.RestoreDirectory = false;

            if ( saveFile.ShowDialog( ) == DialogResult.OK )
            {
                // 開いたファイルの FileName、ディレクトリを記憶する
                var directoryPath = Path.GetDirectoryName( saveFile.FileName );
                Framework.Models.SetMaskFilePath( directoryPath );
                
                fileName = saveFile.FileName;
            }

            return fileName;
        }

        public static void ShowWriteError( )
        {
            // When IsRemote returns true nothing is shown, so the error is silent under remote
            // control.
            if ( !Framework.ScpiPackBase.IsRemote( ) )
            {
                Framework.Conts.ShowMessageBox( "Write error", "Error", 
                                                MessageBoxButtons.OK, MessageBoxIcon.Error, 
                                                MessageBoxDefaultButton.Button1, null );
            }
        }
    }
}
