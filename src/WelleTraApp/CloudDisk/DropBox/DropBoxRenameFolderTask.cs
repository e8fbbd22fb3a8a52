/*
 * Moves a Dropbox folder from ItemPath to DestinationFolderPath with one DropNet Move call and
 * reports the outcome as a bool. Both paths go through the base PathToStoragePath first, so
 * DestinationFolderPath must be set before GetResult runs.
 */
using DropNet;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.DropBox
{
    class DropBoxRenameFolderTask : DropBoxTask<bool>, IReNameFolderTask<DropNetClient>
    {

        private string DestFolderPath { get; set; }
        private bool IsMove { get; set; }
        public DropBoxRenameFolderTask() { }
        public DropBoxRenameFolderTask(DropNetClient session, string path) : base(session, path) { }
        public override bool GetResult()
        {
            // Without a client there is nothing to call, so the task returns false instead of
            // throwing.
            if (Session == null) 
            {
                return false;
            }
            try
            {
                Session.Move(PathToStoragePath(ItemPath), PathToStoragePath(DestFolderPath));
              
                return true;
            }
            catch
            {
                // Any exception from the move is swallowed here, whatever its type, and reported
                // as false.
                return false;
            }
          
        }

        public string DestinationFolderPath
        {
            get
            {
               return DestFolderPath;
            }
            set
            {
                DestFolderPath = value;
            }
        }

        public bool isMove
        {
            get
            {
                return IsMove;
            }
            set
            {
                IsMove = value;
            }
        }
    }
}
