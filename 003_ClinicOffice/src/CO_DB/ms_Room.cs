using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CO_DB
{
    /// <summary>A room of a clinic (table room).</summary>
    public class ms_Room
    {
        public long ID { get; private set; }
        public string Name { get; private set; }
        public long Clinic_ID { get; private set; }

        /// <summary>The rooms the inquiry's filters pick.</summary>
        public static List<ms_Room> Fetch(ms_RoomInquiry Inquiry)
        {
            // A null filter passes DBNull, and the IS NULL test lets every row through. The casts
            // give the parameter a type when it is NULL.
            DataTable rooms = SQL.Table("SELECT id, name, clinic_id FROM room WHERE ({0}::bigint IS NULL OR clinic_id = {0}) "
                + "AND ({1}::boolean IS NULL OR active = {1}) AND ({2}::text IS NULL OR name = {2}) ORDER BY id",
                CommandFlags.Parameters, Inquiry.Clinic_ID, Inquiry.Active, Inquiry.Name);
            // Direct casts: id and clinic_id must read as long and name must not be NULL, or the
            // cast throws.
            return rooms.Rows.Cast<DataRow>().Select(r => new ms_Room { ID = (long)r["id"], Name = (string)r["name"], Clinic_ID = (long)r["clinic_id"] }).ToList();
        }
    }

    /// <summary>The filters of a room fetch; a null filter picks every room.</summary>
    public class ms_RoomInquiry
    {
        public long? Clinic_ID { get; private set; }
        public bool? Active { get; private set; }
        public string Name { get; private set; }

        public ms_RoomInquiry() { }

        public ms_RoomInquiry(long? Clinic_ID, bool? Active, string Name)
        {
            this.Clinic_ID = Clinic_ID;
            this.Active = Active;
            this.Name = Name;
        }

        /// <summary>
        /// Only Active can be changed after the inquiry is made.
        /// </summary>
        public void ADD_Filter_active(bool Active) { this.Active = Active; }
    }
}
