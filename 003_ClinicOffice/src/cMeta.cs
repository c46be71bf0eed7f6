using System;
using System.Collections.Generic;

using CO_DB;


namespace ClinicOffice {
    /// <summary>
    /// <para>
    /// Meta Class to Log Description of an App, so we're not spamming Transaction table
    /// Also can be used for other services in the future
    /// </para>
    /// </summary>
    public static class cMeta 
    {
        #region App Meta

        public static void UpdateAppMeta(long? app_id, eMetaType MetaType = eMetaType.All)
        {
            // this one will be called everywhere else
            // so instead of doing anything check, just straight up update it

            // determine whether it's got a value
            cDBParameterList pList = new cDBParameterList();
            if (app_id == null)
            {
                return;
            }

            pList.Add("@app_id1", eDBDataType.Long, app_id);

            App.DB.Execute("[dbo].[APP_MetaUpdate]", pList);
        }

        public static void UpdateAppMeta(List<long> app_ids, eMetaType MetaType = eMetaType.All)
        {
            // this one will be called everywhere else
            // so instead of doing anything check, just straight up update it

            // determine whether it's got a value
            cDBParameterList pList = new cDBParameterList();

            if (app_ids.Count == 0)
            {
                return;
            }

            // Parameters are numbered from 1, so [5, 9] gives @app_id1=5 and @app_id2=9. The
            // procedure must accept as many parameters as the list has. An empty list returns
            // before any call.
            for (int i = 0; i < app_ids.Count; i++) 
            {
                pList.Add($"@app_id{i + 1}", eDBDataType.Long, app_ids[i]);
            }

            App.DB.Execute("[dbo].[APP_MetaUpdate]", pList);
        }

        #endregion

        #region Per Meta

        /// <summary>
        /// Unlike the two-ID overload, 0 is not filtered here. RebuildPerMeta relies on that.
        /// </summary>
        public static void UpdatePerMeta(long? per_id, eMetaType MetaType = eMetaType.All)
        {
            // this one will be called everywhere else
            // so instead of doing anything check, just straight up update it

            // determine whether it's got a value
            if (per_id == null)
            {
                return;
            }

            cDBParameterList pList = new cDBParameterList();
            pList.Add("@per_id1", eDBDataType.Long, per_id);

            App.DB.Execute("[dbo].[PER_MetaUpdate]", pList);
        }

        public static void UpdatePerMeta(long? per_id1, long? per_id2, eMetaType MetaType = eMetaType.All)
        {
            // determine whether it's got a value
            if ((per_id1 == null || per_id1 == 0) && (per_id2 == null || per_id2 == 0))
            {
                return;
            }

            cDBParameterList pList = new cDBParameterList();

            if (per_id1 != null && per_id1 > 0)
                pList.Add("@per_id1", eDBDataType.Long, per_id1);

            if (per_id2 != null && per_id2 > 0)
                pList.Add("@per_id2", eDBDataType.Long, per_id2);

            App.DB.Execute("[dbo].[PER_MetaUpdate]", pList);
        }

        public static void UpdatePerMeta(List<long> per_ids, eMetaType MetaType = eMetaType.All)
        {
            if (per_ids.Count == 0)
            {
                return;
            }

            cDBParameterList pList = new cDBParameterList();

            for (int i = 0; i < per_ids.Count; i++)
            {
                pList.Add($"@per_id{i + 1}", eDBDataType.Long, per_ids[i]);
            }

            App.DB.Execute("[dbo].[PER_MetaUpdate]", pList);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Helper - Get App IDs from an Invoice ID
        /// </summary>
        public static List<long> GetAppIDsFromInvID(long? inv_id)
        {
            // The procedure returns IDs separated by semicolons. Empty pieces are skipped, so
            // "12;15;" gives [12, 15]. A non-numeric piece makes Convert.ToInt64 throw.
            string ids = App.DB.mDataOut.ExecSP("[APP_GetIDs]", $"@inv_id={cDBConvert.ToDBString(inv_id)}");
            List<long> ret = new List<long>();
            string[] strings = ids.Split(';');

            foreach (string str in strings) 
            {
                if (str != "") {
                    ret.Add(Convert.ToInt64(str));
                }
            }

            return ret;
        }

        /// <summary>
        /// Helper - Get App IDs from several inv ids
        /// </summary>
        public static List<long> GetAppIDsFromInvIDs(List<long> inv_ids)
        {
            // Removes duplicates while keeping first-seen order. Contains is a linear search, so
            // the cost grows with the square of the result size.
            List<long> ret = new List<long>();

            foreach (long id in inv_ids) {
                List<long> iret = GetAppIDsFromInvID(id);

                foreach (long i in iret) {
                    if (!ret.Contains(i)) {
                        ret.Add(i);
                    }
                }
            }

            return ret;
        }

        #endregion

        #region Rebuilds

        /// <summary>
        /// Rebuild Metas
        /// </summary>
        public static void RebuildAppMeta()
        {
            // first run the SP to rebuild app_meta
            App.DB.ExecuteWithoutParams("[dbo].[APP_RebuildMeta]");
            // This overload does not filter 0, so the procedure receives @app_id1 = 0.
            UpdateAppMeta(0); // this updates all threads in pagemeta
        }

        public static void RebuildPerMeta() 
        {
            // first run the SP to rebuild per_meta
            App.DB.ExecuteWithoutParams("[dbo].[PER_RebuildMeta]");
            UpdatePerMeta(0); // this updates all threads in pagemeta
        }

        #endregion
    }
}
