using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Elevate.AzureCommunication.Containers.SearchIndex
{
    /// <summary>The search indexes the search panel asks.</summary>
    public enum eIndex { Patients }

    /// <summary>
    /// The search index that the search panel (ucSearchPanel) asks for the records matching a text. The program's
    /// index server is remote; here the index is the local database: the patients (per, kind P) whose name, title,
    /// code, e-mail or town holds every word of the text.
    /// </summary>
    public static class SearchIndex
    {
        public static Task<List<long>> GetResults(eIndex Index, string Text)
        {
            string[] words = (Text ?? "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string where = string.Join(" AND ", words.Select((w, i) => "concat_ws(' ', title, firstname, lastname, code, email, towncity) ILIKE {" + i + "}"));
            DataTable t = CO_DB.SQL.Table("SELECT id FROM per WHERE kind = 'P' AND NOT deleted" + (words.Length > 0 ? " AND " + where : "") + " ORDER BY lastname, firstname",
                CO_DB.CommandFlags.Parameters, words.Select(w => (object)("%" + w + "%")).ToArray());
            return Task.FromResult(t.Rows.Cast<DataRow>().Select(r => System.Convert.ToInt64(r[0])).ToList());
        }
    }
}
