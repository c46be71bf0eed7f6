using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // Written for the split-invoice dialog (the first commit names these and has no file):
    // the people an invoice's part may be sent to, read from the invoice's row and table per.

    /// <summary>A person (table per): id and name.</summary>
    public class PersonDTO
    {
        public long PerID;
        public string DisplayName = "";

        /// <summary>The person of the id (an empty one, id 0, for none).</summary>
        public static PersonDTO Read(object PerID)
        {
            var dto = new PersonDTO();
            if (PerID == null || PerID is DBNull) return dto;
            dto.PerID = Convert.ToInt64(PerID);
            dto.DisplayName = SQL.Str("SELECT trim(firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, dto.PerID);
            return dto;
        }
    }

    public class PatientDTO
    {
        public PersonDTO Person;
        public PatientDTO(PersonDTO Person) { this.Person = Person; }
    }

    /// <summary>The people linked to an invoice's account: its invoice recipient (office), GP (doctor), the account itself (client) and its insurer (agency).</summary>
    public static class DerivedInvoiceRCODTO
    {
        private static PatientDTO Linked(DataRow Invoice, string Column)
        {
            return new PatientDTO(PersonDTO.Read(SQL.Scalar("SELECT " + Column + " FROM per WHERE id = {0}", CommandFlags.Parameters, Invoice["per_id"])));
        }

        public static PatientDTO GetOfficeDerived(DataRow Invoice) { return Linked(Invoice, "invrecipient_id"); }
        public static PatientDTO GetDoctorDerived(DataRow Invoice) { return Linked(Invoice, "gp_id"); }
        public static PatientDTO GetClientDerived(DataRow Invoice) { return Linked(Invoice, "id"); }
        public static PatientDTO GetAgencyDerived(DataRow Invoice) { return Linked(Invoice, "insurer_id"); }
    }

    public static class InvoiceRCO
    {
        /// <summary>The patients whose charges are on the invoice.</summary>
        public static List<PatientDTO> GetInvoicePatients(DataRow Invoice)
        {
            var list = new List<PatientDTO>();
            foreach (DataRow r in SQL.Table("SELECT DISTINCT patient_per_id FROM charge WHERE inv_id = {0} AND patient_per_id IS NOT NULL",
                CommandFlags.Parameters, Invoice["id"]).Rows)
                list.Add(new PatientDTO(PersonDTO.Read(r[0])));
            return list;
        }
    }

    public static class ControlValueExtensions
    {
        /// <summary>False when the edit shows an error (its validation rule failed).</summary>
        public static bool IsValueValid(this Control Ctrl)
        {
            BaseEdit edit = Ctrl as BaseEdit;
            return edit == null || string.IsNullOrEmpty(edit.ErrorText);
        }
    }
}
