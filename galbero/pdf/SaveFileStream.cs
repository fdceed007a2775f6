using System.IO;
using Wibci.LogicCommand;

namespace galbero.pdf
{
    /// <summary>
    /// Saves a generated document on the device (AndroidSaveFileStreamCommand on Android).
    /// </summary>
    public interface ISaveFileStreamCommand : IAsyncLogicCommand<SaveFileStreamContext, TaskCommandResult>
    {
    }

    public class SaveFileStreamContext
    {
        public string FileName { get; set; }
        public MemoryStream Stream { get; set; }
        public bool LaunchFile { get; set; }
    }

    public interface ISave
    {
        string Save(string fileName, string fileType, MemoryStream stream);
    }
}
