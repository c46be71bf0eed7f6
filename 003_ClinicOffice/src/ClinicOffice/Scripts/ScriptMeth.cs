using System;
using System.Reflection;

namespace ClinicOffice
{
    /// <summary>A method a script can call: its name, class, return type and parameter count.</summary>
    public class ScriptMeth
    {
        public ScriptMeth(string MethodName, Type ClassType, Type MethodType, int NumParams, bool HasReturn)
        {
            this.MethodName = MethodName;
            this.ClassType = ClassType;
            this.MethodType = MethodType;
            this.NumParams = NumParams;
            this.HasReturn = HasReturn;
        }

        public string MethodName { get; }
        public Type ClassType { get; }
        public Type MethodType { get; }
        public int NumParams { get; }
        public bool HasReturn { get; }
        public string Content { get; set; }
    }

    /// <summary>The methods that can be pasted into a script: the public static methods of cVariousMethods.</summary>
    public class PasteSpecial
    {
        private readonly MethodInfo[] m_methods = typeof(cVariousMethods).GetMethods(BindingFlags.Public | BindingFlags.Static);

        public int MethodCount { get { return m_methods.Length; } }

        public ScriptMeth GetMethod(int Index)
        {
            MethodInfo m = m_methods[Index];
            return new ScriptMeth(m.Name, m.DeclaringType, m.ReturnType, m.GetParameters().Length, m.ReturnType != typeof(void));
        }
    }
}
