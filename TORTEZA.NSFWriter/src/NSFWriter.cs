using System;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// A writer of Notes databases as a host holds it. Each item written or failed, each folder
    /// renamed and a full drive reach the host through the public events.
    /// </summary>
    public abstract class NSFWriter
    {
        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportFileNameChanged OnLongPathToExport;
        public event Action OnExportDriveFull;

        public abstract bool AddFolder(Folder p_objFolder);
        public abstract bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems);
        public abstract bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams);
        public abstract bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        public abstract Guid GetWriterID();
        public abstract void Release();

        protected void RaiseOnExportSuccess(ItemInfo p_objItemInfo)
        {
            OnExportSuccess?.Invoke(p_objItemInfo);
        }

        protected void RaiseOnExportFailure(ItemInfo p_objItemInfo)
        {
            OnExportFailure?.Invoke(p_objItemInfo);
        }

        protected void RaiseOnLongPathToExport(ExportFileInfo p_objExportFileInfo)
        {
            OnLongPathToExport?.Invoke(p_objExportFileInfo);
        }

        protected void RaiseOnExportDriveFull()
        {
            OnExportDriveFull?.Invoke();
        }
    }
}
