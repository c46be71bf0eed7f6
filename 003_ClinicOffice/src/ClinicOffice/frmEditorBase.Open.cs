using System;
using System.Linq;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Opening a record in its editor by the editor's class (frmEditor&lt;RecordType&gt;), as the quote
    /// editor does it: through the main form's controller, like the program's other editors.
    /// </summary>
    public partial class frmEditorBase
    {
        static eRecordType RecordTypeOf(Type Editor) { return (eRecordType)Enum.Parse(typeof(eRecordType), Editor.Name.Substring("frmEditor".Length)); }

        /// <summary>Opens the record in an editor of the type; its id is the value "id" of Values (key=value;...).</summary>
        public static IEditorBase showEditor(Type Editor, string Values)
        {
            string id = Values.Split(';').Select(p => p.Split('=')).Where(p => p.Length == 2 && p[0] == "id").Select(p => p[1]).FirstOrDefault();
            return ((cController)cGlobals.MainForm.Controller).ShowEditor(RecordTypeOf(Editor), id == null ? -1 : Convert.ToInt64(id));
        }

        /// <summary>Stores the new record given, with what it holds, and opens it in an editor of the type.</summary>
        public static IEditorBase showEditor<T>(cDBBaseRec Rec) where T : IEditorBase
        {
            Rec.SaveRecord();
            return loadRecord<T>(Rec.ID);
        }

        public static IEditorBase loadRecord<T>(long ID) where T : IEditorBase
        {
            return ((cController)cGlobals.MainForm.Controller).ShowEditor(RecordTypeOf(typeof(T)), ID);
        }
    }
}
