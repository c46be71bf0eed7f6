using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Loads the saved scripts' events into ScriptManager and keeps the methods that scripts may call.
    /// </summary>
    public class cScriptController
    {
        private readonly List<ScriptMeth> m_methods = new List<ScriptMeth>();

        /// <summary>Registers the class and event of every saved script.</summary>
        public void Preload()
        {
            foreach (DataRow row in SQL.Table("SELECT DISTINCT class_name, event_name FROM user_scripts").Rows)
                ScriptManager.RegisterEvent((string)row["class_name"], (string)row["event_name"]);
        }

        public void RegisterMethod(string MethodName, Type ClassType, Type MethodType, string Content, int NumParams, bool HasReturn, bool IsDefault)
        {
            m_methods.Add(new ScriptMeth(MethodName, ClassType, MethodType, NumParams, HasReturn) { Content = Content });
        }

        /// <summary>Gives each method the script saved under its class and name.</summary>
        public void LoadMethodContent(List<ScriptMeth> Methods)
        {
            foreach (ScriptMeth meth in Methods)
                meth.Content = SQL.Str("SELECT data_desc FROM user_scripts WHERE class_name = {0} AND event_name = {1}", CommandFlags.Parameters,
                    meth.ClassType.Name, meth.MethodName);
        }
    }
}
