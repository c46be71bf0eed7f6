using System;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyreVel.Forms;
using CPluginInterfaces;
using System.Data.SqlClient;

namespace ClinicOffice
{
    public static partial class cFieldAliasing
    {
        static DataTable m_tblAlias = null;
        public static string ActiveAliasName = "";

        //Field aliases
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadAliasCache()
        {
                // This always reloads from the database, even when a cache already exists.
                RefreshAliasCache();
        }//c-end-func: ReadAliasCache()
   
        //Field aliases
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RefreshAliasCache()
        {
            //*** declare variables
            string strSQL;
            DataTable tblAlias;
            SqlConnection objConn;

            // Errors are logged and then rethrown unchanged, so callers still see the original
            // exception.
            try
            {
                //*** get table from database
                objConn = cGlobalDB.GetProviderConnection(SuiteBase.Database);
                strSQL = "select * from picklists where listname='FieldAliasing'";
                tblAlias = SuiteBase.Database.GetDataTableFromSQL(strSQL, objConn);
                objConn.Close();
                // TableName must be set before RowFilter is applied, because the filter looks the
                // table up by this name.
                tblAlias.TableName = "picklists";//need to set name because the code below will search for it using the tablename
                m_tblAlias = cGlobalDB.RowFilter(tblAlias, "listname='FieldAliasing'", true);
            }//c-end-catch
            catch (System.Exception ex) { cLogging.LogError(ex); throw; }
            finally
            {
                // The cursor is reset on every exit, including when an exception is thrown.
                Cursor.Current = Cursors.Default;//set cursor to default on exit
            }//c-end-finally
        }//c-end-func: RefreshAliasCache()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CleanUp()
        {
            // The table is disposed but the field still refers to it, so call RefreshAliasCache
            // again before the next lookup.
            if (m_tblAlias != null) m_tblAlias.Dispose();
        }//c-end-func: CleanUp()

        //Return aliasedname
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetActiveFieldAlias(string FieldName)
        {
            //*** declare variables
            string strTablename;

            try
            {
                //*** get table name containing specified fieldname and call main function for return value
                strTablename = cReflection.GetTableObjectByFieldName(FieldName).TableName;
                return GetFieldAlias(strTablename, FieldName);
            }//c-end-catch
            catch (System.Exception ex) { cLogging.LogError(ex); throw; }
            finally
            {
                Cursor.Current = Cursors.Default;//set cursor to default on exit
            }//c-end-finally
        }//c-end-func: GetActiveFieldAlias()

        //Return aliasedname
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFieldAlias(string TableNames, string FieldName)
        {
            //*** declare variables
            string retvalue;
            string[] strTableNames;

            try
            {
                //*** converting string into array and pass up
                //*** maintaining consistency for array processing
                strTableNames = new string[] { TableNames };
                // A single table name is wrapped in an array so that all lookups go through the
                // array overload.
                retvalue = GetFieldAlias(strTableNames, FieldName);

                return retvalue;
            }//c-end-catch
            catch (System.Exception ex) { cLogging.LogError(ex); throw; }
            finally
            {
                Cursor.Current = Cursors.Default;//set cursor to default on exit
            }//c-end-finally
        }//c-end-func: GetFieldAlias()

        //case insensitive loop, testing alias name matching AliasName and OldAlias
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFieldAlias(string[] TableNames, string FieldName)
        {
            //*** declare variables
            string PickTable; //not field in 'picklist' table
            string AliasName;
            string ValueField;
            string OldValue;//alias name has space substitution
            DataTable tblAliasWk;

            try
            {
                PickTable = cDatabase.GetTablePicklist();//this value is sometimes temporary tables where picklist is always fixed

                //*** define search expression
                tblAliasWk = m_tblAlias;
                // This filter is set on the DefaultView of the shared cached table and stays in
                // force after the call returns. Single quotes are doubled so a name such as
                // o'brien cannot break the filter expression. Only for the "dispset" table is
                // FieldName matched with its square brackets kept.
                if (cStringOperations.ArrayContainsValue(TableNames, "dispset")) tblAliasWk.DefaultView.RowFilter = "listname = 'FieldAliasing' AND FieldAlias = '" + (FieldName ?? "").Replace("'", "''") + "'";//allow for now since FieldAlias is not in picklist
                else tblAliasWk.DefaultView.RowFilter = "listname = 'FieldAliasing' AND FieldAlias = '" + (RemoveSquareBra(FieldName) ?? "").Replace("'", "''") + "'";

                // With no matching rows the loop is skipped and the unaliased name is returned.
                if (tblAliasWk.DefaultView.Count != 0)
                {
                    //*** for each table name in array, look for value field
                    foreach (DataRowView Row in tblAliasWk.DefaultView)
                    {
                        //*** set old value to case comparable
                        if (RemoveSquareBra(Row["valuefield"].ToString()).ToUpper() == RemoveSquareBra(FieldName).ToUpper())
                        {
                            OldValue = Row["valuefield"].ToString();
                            AliasName = Row["picklistname"].ToString();
                            // Spaces become underscores so the alias can be used as a name in
                            // later SQL. For example, "Date Of Birth" becomes "Date_Of_Birth".
                            return AliasName.Replace(" ", "_");//should strip space now for later queries!
                        }

                        //*** set value for next statement
                        OldValue = Row["picklistname"].ToString();

                        //*** strip off any square brackets
                        while (OldValue.StartsWith("["))
                        {
                            // Repeats until no leading bracket is left, so nested qualifiers such
                            // as "[[x]]" are fully removed.
                            OldValue = SuiteBase.Database.RemoveEntityQualifier(OldValue);
                        }

                        //*** set old value to case comparable
                        OldValue = RemoveSquareBra(OldValue);
                        // The comparison ignores case and brackets on both sides.
                        if (OldValue.ToUpper() == RemoveSquareBra(FieldName).ToUpper())
                        {
                            //*** look for value field
                            Row.Row.Table.DefaultView.RowFilter = "listname = 'FieldAliasing'";//allow access to all fields
                            // Row belongs to this same view, so changing RowFilter here also
                            // changes the view the outer loop is enumerating.
                            foreach (DataRowView ViewRow in Row.Row.Table.DefaultView)
                            {
                                //*** set value
                                ValueField = ViewRow["valuefield"].ToString();

                                //*** strip off any square brackets
                                while (ValueField.StartsWith("["))
                                {
                                    ValueField = SuiteBase.Database.RemoveEntityQualifier(ValueField);
                                }

                                if (RemoveSquareBra(ValueField).ToUpper() == OldValue.ToUpper())
                                {
                                    ValueField = ViewRow["picklistname"].ToString();//switch values

                                    //*** set alias name & reset view & exit
                                    AliasName = RemoveSquareBra(ValueField);
                                    // Clear the filter before returning so later users of the
                                    // cached table see every row.
                                    Row.Row.Table.DefaultView.RowFilter = "";

                                    //** remove all spaces from the field name
                                    return AliasName.Replace(" ", "_");

                                }//c-end-if: name is correct
                            }//c-end-foreach: find row in view
                            Row.Row.Table.DefaultView.RowFilter = "";
                        }//c-end-if: name matches
                    }//c-end-foreach: row in aliasname
                }//c-end-if: alias found

                //*** if nothing has been returned, return original
                return RemoveSquareBra(FieldName);
            }//c-end-catch
            catch (System.Exception ex) { cLogging.LogError(ex); throw; }
            finally
            {
                Cursor.Current = Cursors.Default;//set cursor to default on exit
            }//c-end-finally
        }//c-end-func: GetFieldAlias()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFriendlyFieldName(string fieldname)
        {
            SQLFields tblFields = null;
            SQLField fldthis = null;
            string strResult;
            string strDisplayName;
            //when the database alias does not exist then fallback on returning the nicely formatted field name

            try
            {
                //remove trailing [] characters
                fieldname = fieldname.Replace("[", "").Replace("]", "");

                //*** replace nvarchar with character
                fieldname = (fieldname.ToLower()).Replace("nvarchar", "character");

                //*** get alias
                strResult = cFieldAliasing.GetActiveFieldAlias(fieldname);

                //*** if no alias found, then try reformatting, else return alias name
                if (strResult == fieldname)
                {
                    //** get field label
                    tblFields = new SQLFields();
                    // Patient "pud" fields are looked up by their "pat" name, except pudob.
                    // Replace changes every "pud" in the name, not only the prefix. For example,
                    // "pudname" becomes "patname".
                    if (fieldname.IndexOf("pud") == 0 && fieldname != "pudob")
                    {
                        fieldname = fieldname.Replace("pud", "pat");
                    }//c-end-if: pud to pat
                    fldthis = tblFields.GetFieldByName(fieldname);

                    //*** set display name to fallback or database mask definition
                    if (fldthis == null)
                    {
                        strDisplayName = fieldname;
                    }
                    else
                    {
                        // A field with no display name falls back to its raw, lowercased name.
                        strDisplayName = ((fldthis.displayname) == null) ? fieldname : fldthis.displayname;
                    }

                    //** resolve underscore field names
                    switch (fieldname.ToUpper())
                    {
                        case ("PIDDIETID"):
                            strDisplayName = "Diet ID";
                            break;

                        case ("PADDIETID"):
                            strDisplayName = "Diet ID";
                            break;

                        case ("PTHIDDIETID"):
                            strDisplayName = "Diet ID";
                            break;

                        case ("PPHIDDIETID"):
                            strDisplayName = "Diet ID";
                            break;

                        case ("PIDGP"):
                            strDisplayName = "GP";
                            break;

                        case ("PUDGP"):
                            strDisplayName = "GP";
                            break;

                        case ("PADGP"):
                            strDisplayName = "GP";
                            break;

                        case ("PTHIDGP"):
                            strDisplayName = "GP";
                            break;

                        case ("PPHIDGP"):
                            strDisplayName = "GP";
                            break;

                        default:
                            //** do nothing
                            break;
                    }//c-end-switch: resolve field names
                    // Writes the chosen label back onto the field definition as well as returning
                    // it.
                    if (fldthis != null) fldthis.DisplayName = strDisplayName;
                    strResult = strDisplayName;
                }//c-end-if: non alias found

                //*** return result
                return strResult;
            }//c-end-catch
            catch (Exception ex) { cLogging.LogError(ex); throw; }
            finally
            {
                Cursor.Current = Cursors.Default;//set cursor to default on exit
                if (tblFields != null) { tblFields = null; }
                if (fldthis != null) { fldthis = null; }
            }//c-end-finally
        }//c-end-func: GetFriendlyFieldName()
    }//c-end-class: cFieldAliasing
}
