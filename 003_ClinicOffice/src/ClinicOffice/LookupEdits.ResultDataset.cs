using System.Data;

namespace ClinicOffice
{
    /// <summary>The look-up edits as the refund editor sets them up: from a data set, by key and display columns.</summary>
    public partial class MyGridLookupEdit
    {
        /// <summary>The rows to choose from: the data set's first table.</summary>
        public DataSet ResultDataset
        {
            get { return Properties.DataSource is DataTable t ? t.DataSet : null; }
            set { Properties.DataSource = value?.Tables[0]; }
        }
        public string KeyProp { get { return Properties.ValueMember; } set { Properties.ValueMember = value; } }
        public string DisplayProp { get { return Properties.DisplayMember; } set { Properties.DisplayMember = value; } }
    }

    public partial class MyPerLookupEdit
    {
        /// <summary>The people to look up; once set, the edit's value is the person's id as text.</summary>
        public DataSet ResultDataset { get; set; }
        public string DisplayProp { get; set; }

        /// <summary>No person is set.</summary>
        public void ClearForm() { PersonID = null; }
    }
}
