/*
 * A search panel with a text box and a results tile bar. The user picks a record type from a
 * context menu (or Search All, stored as no type) and runs a search with Enter, the search button,
 * or any key release once three characters are typed. DoSearch clears the old results and runs
 * BuildSearchDataTable for the chosen type, or for every eSearchGroup value in turn. Each run that
 * finds rows adds a cGroupInfo with its results table, total count and colours to m_groupInfos.
 * FinishSearch turns every group into a TileBarGroup of tiles tagged with record id and type,
 * sizes the bar by record kind, and enables the main form's collapse and expand buttons. Clicking
 * a tile opens the record in a new panel tab, at once for Search All or after a half-second timer
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using CO_Plugin;
using ZenleVo;
using PSImages;
using VDSelect;
using System.Diagnostics;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.Controls;
using GridExtensions;
using PelroVo;
using System.IO;
using Elevate.AzureCommunication.Containers;
using Elevate.AzureCommunication.Containers.SearchIndex;
using cImageManager = ZenleVo.cImageManager;

namespace ClinicOffice
{
    public partial class ucSearchPanel : XtraUserControl
    {
        /// <summary>
        /// Results for one record type, filled by BuildSearchDataTable and read by FinishSearch.
        /// NumResults comes from a separate count query, so it can be larger than the number of
        /// rows in tblResults.
        /// </summary>
        internal class cGroupInfo
        {
            internal string Name;
            internal cImageManager.ImageIndex ImgIdx;
            internal Color BackColor;
            internal DataTable tblResults;
            internal long NumResults;
        }
        /// <summary>
        /// Stored as each tile's Tag; the click, timer and tooltip handlers read the id and group
        /// back from it.
        /// </summary>
        internal class cTileTagInfo
        {
            internal long id;
            internal eSearchGroup SearchGroup;
            internal string Text;
            internal string SubText;
        }
        /// <summary>
        /// The values also serve as DataGroupID codes in result rows: FinishSearch casts that
        /// column back to this enum, and Search All loops over the eleven values in declared order.
        /// </summary>
        public enum eSearchGroup { Patient=0, Contact, Staff, Company, Invoice, Payment, Credit, Refund, Purchase, Item, Ticket }

        #region members
        /// <summary>
        /// Null means Search All.
        /// </summary>
        private eSearchGroup? m_searchType;
        private List<cGroupInfo> m_groupInfos;
        private int m_resultLimit;
        /// <summary>
        /// False until Initialize runs; until then edits in the text box do not reach
        /// p_SearchFieldChanged.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Stops the button path from starting a second search while one is being built.
        /// StartSearch sets it and the end of FinishSearch clears it.
        /// </summary>
        private bool m_isSearching;
        /// <summary>
        /// Patient ids returned by the search index for m_searchPerIDsText. A Patient search with
        /// other text fetches them again; Search All with other text uses none.
        /// </summary>
        private List<long> m_searchPerIDs;
        /// <summary>
        /// The text that produced m_searchPerIDs; null until the first index query.
        /// </summary>
        private string m_searchPerIDsText;
        /// <summary>
        /// The tile waiting for the timer to open it; cleared by each new search and after it is
        /// opened.
        /// </summary>
        private cTileTagInfo m_triggerTileInfo;
        #endregion
        #region constructor / destructor
        public ucSearchPanel()
        {
            InitializeComponent();
            
            m_initialized = false;
            m_groupInfos = new List<cGroupInfo>();

            m_isSearching = false;
            m_searchPerIDs = new List<long>();
            m_triggerTileInfo = null;
            
            // With MSCognitiveServices set, Search All is removed and the remaining items get a
            // "Search " prefix, so "Patient" shows as "Search Patient". OnSearchTypeClick parses
            // item names, not texts, so the prefix does not affect parsing.
            if (GlobalData.MSCognitiveServices)
            {
                cmsSearchType.Items.Remove(cmsSearchType.Items["tsmiAll"]);
                cmsSearchType.Items.OfType<ToolStripMenuItem>().Where(tsmi => tsmi.Text != "Search All").ToList().ForEach(o => o.Text = "Search " + o.Text);
            }

            // Simulates a press on button 1, the type selector, so the search-type menu opens and
            // the box takes focus when the panel is built.
            ResetInterface();
        }
        #endregion
        #region properties
        /// <summary>
        /// Null always clears the type; any other value is stored, and skipping the store when it
        /// is unchanged gives the same result.
        /// </summary>
        private eSearchGroup? SearchType
        {
            get
            {
                return m_searchType;
            }
            set
            {
                if (value.HasValue)
                {
                    if (m_searchType != value)
                    {
                        m_searchType = value;
                    }
                }
                else
                {
                    m_searchType = null;
                }
            }
        }
        /// <summary>
        /// Walks up the parent chain to the nearest FlyoutPanel; the result is null when the panel
        /// is not hosted in one.
        /// </summary>
        private FlyoutPanel ParentFlyoutPanel
        {
            get
            {
                FlyoutPanel fp = null;

                Control currCtrl = this;

                while (currCtrl != null)
                {
                    if (currCtrl is FlyoutPanel)
                    {
                        fp = currCtrl as FlyoutPanel;
                        break;
                    }

                    currCtrl = currCtrl.Parent;
                }

                return fp;
            }
        }
        #endregion
        #region public helpers
        /// <summary>
        /// Enables search-on-edit and calls p_SearchFieldChanged once for the current text.
        /// </summary>
        public void Initialize()
        {
            m_initialized = true;

            p_SearchFieldChanged(this, new EventArgs());
        }
        /// <summary>
        /// Places the caret after the last character.
        /// </summary>
        public void InitFocus()
        {
            edSearch.Focus();
            edSearch.SelectionStart = edSearch.Text.Length;
        }
        public void ResetInterface()
        {
            edSearch_Properties_ButtonClick(this, new ButtonPressedEventArgs(edSearch.Properties.Buttons[1]));
        }
        #endregion
        #region private helpers
        private void StartSearch()
        {
            // Paired with FinishSearch, which restores the cursor and clears the flag.
            m_isSearching = true;
            Cursor = Cursors.WaitCursor;
        }
        private void FinishSearch()
        {
            this.SuspendLayout();

            // Tiles take the panel's background colour.
            tileBar1.Template.BackColor = BackColor;

            foreach (cGroupInfo i in m_groupInfos)
            {
                // The header shows the type name from PluralString and the count message, both
                // based on the total count, which is also kept in Tag.
                TileBarGroup group = new TileBarGroup()
                {
                    Name = "Results",
                    Text = $"{PluralString(i.Name, i.NumResults)}    {GetFullResultCountMessage(i.NumResults)}",
                    Tag = i.NumResults,
                    Appearance = new TileBarGroupAppearances()
                    {
                        Normal = new AppearanceObject() { ForeColor = Color.White, Font = new Font("Segoe UI", 15.75F, FontStyle.Bold), TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Near } },
                        Selected = new AppearanceObject() { Font = new Font("Segoe UI", 15.75F, FontStyle.Italic), TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Far } }
                    }
                };

                tileBar1.Groups.Add(group);

                // The record kind comes from the first row's DataGroupID, so each table must hold
                // one kind. Financial kinds and Unknown get a 350 bar with tiles 320 wide; the
                // others get 500 and 480. Every group sets the bar size again, so the last group's
                // kind decides it.
                switch (SearchTypeToRecordType((eSearchGroup)i.tblResults.GetFirstRow().GetInt32("DataGroupID")))
                {
                    case eRecordType.Unknown:
                    case eRecordType.Payment:
                    case eRecordType.Credit:
                    case eRecordType.Refund:
                    case eRecordType.PO:
                    case eRecordType.Invoice:
                        tileBar1.Size = new Size(350, 350);
                        group.TileSize = new Size(320, 110);
                        // Each result row becomes one tile; the columns DataID, DataGroupID,
                        // OneLiner and TwoLiner must be present.
                        group.Items.AddRange(i.tblResults.AsEnumerable().Select(o => CreateTile(new cTileTagInfo()
                        {
                            id = o.GetInt64("DataID"),
                            SearchGroup = (eSearchGroup)o.GetInt32("DataGroupID"),
                            Text = o.GetString("OneLiner"),
                            SubText = o.GetString("TwoLiner")
                        }, i.BackColor, i.ImgIdx)).ToArray());
                        break;
                    default:
                        tileBar1.Size = new Size(500, 500);
                        group.TileSize = new Size(480, 110);
                        group.Items.AddRange(i.tblResults.AsEnumerable().Select(o => CreateTile(new cTileTagInfo()
                        {
                            id = o.GetInt64("DataID"),
                            SearchGroup = (eSearchGroup)o.GetInt32("DataGroupID"),
                            Text = o.GetString("OneLiner"),
                            SubText = o.GetString("TwoLiner")
                        }, i.BackColor, i.ImgIdx)).ToArray());
                        break;
                }

                // With a specific type chosen and one group, the bar and tiles grow, e.g. tiles
                // from 320 to 350 for invoices and from 480 to 500 for patients.
                if (m_searchType.HasValue && m_groupInfos.Count == 1)
                {
                    switch (SearchTypeToRecordType((eSearchGroup)i.tblResults.GetFirstRow().GetInt32("DataGroupID")))
                    {
                        case eRecordType.Unknown:
                        case eRecordType.Payment:
                        case eRecordType.Credit:
                        case eRecordType.Refund:
                        case eRecordType.PO:
                        case eRecordType.Invoice:
                            tileBar1.Size = new Size(380, 380);
                            group.TileSize = new Size(350, 110);
                            break;
                        default:
                            tileBar1.Size = new Size(530, 530);
                            group.TileSize = new Size(500, 110);
                            break;
                    }
                }
            }

            // With no results, focus returns to the box with a selection as long as its text, so
            // typing replaces it.
            if (m_groupInfos.Count == 0) //Nothing found
            {
                edSearch.Focus();
                edSearch.SelectionLength = edSearch.Text.IsNullOrEmpty() ? 0 : edSearch.Text.Length;
            }
            else
            {
                // Image size depends only on the first group's kind and is set only on Groups[0]:
                // 36 pixels for financial records, 108 otherwise.
                switch (SearchTypeToRecordType((eSearchGroup)m_groupInfos[0].tblResults.GetFirstRow().GetInt32("DataGroupID")))
                {
                    case eRecordType.Unknown:
                    case eRecordType.Payment:
                    case eRecordType.Credit:
                    case eRecordType.Refund:
                    case eRecordType.PO:
                    case eRecordType.Invoice:
                        tileBar1.Groups[0].AppearanceItem.Normal.ImageOptions.ImageSize = new Size(36, 36);
                        break;
                    default:
                        tileBar1.Groups[0].AppearanceItem.Normal.ImageOptions.ImageSize = new Size(108, 108);
                        break;
                }
            }

            // Collapse and expand on the main form are usable only while there are results to
            // show.
            GlobalData.mainForm.bbiSearchPanelCollapse.Enabled = 
                GlobalData.mainForm.bbiSearchPanelExpand.Enabled = m_groupInfos.Count > 0;

            this.ResumeLayout();

            Cursor = Cursors.Default;

            m_isSearching = false;
        }
        /// <summary>
        /// Builds a tile with two text elements. The main line sits top-left. When SubText starts
        /// with "$", the sub-text appears as a bold top-right amount; otherwise it appears only as
        /// the main line's super tip. SubText must not be null because StartsWith is called on it,
        /// and the image is read by blocking on its task's Result.
        /// </summary>
        private TileBarItem CreateTile(cTileTagInfo Info, Color BackColor, cImageManager.ImageIndex ImgIdx)
        {
            return new TileBarItem()
            {
                Tag = Info,
                ImageOptions = { Image = cImageManager.AzStandard.GetImage(ImgIdx, ImgRes._22px).Result },
                Elements =
                {
                    new TileItemElement()
                    {
                        Name = "itemText",
                        Text = Info.Text,
                        TextAlignment = TileItemContentAlignment.TopLeft,
                        SuperTip = Info.SubText.StartsWith("$") ? null : Info.SubText.ToSuperTip(),
                        Appearance =
                        {
                            Hovered = { BackColor = BackColor.Dim(0.05f) },
                            Normal = { TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Near } },
                            Pressed = { BackColor = BackColor.Dim() },
                            Selected = { BackColor = BackColor.Dim() }
                        }
                    },
                    new TileItemElement()
                    {
                        Name = "itemSubText",
                        Text = Info.SubText.StartsWith("$") ? Info.SubText : null,
                        TextAlignment = TileItemContentAlignment.TopRight,
                        SuperTip = Info.SubText.StartsWith("$") ? Info.SubText.ToSuperTip() : null,
                        Appearance =
                        {
                            Hovered = { BackColor = BackColor.Dim(0.05f) },
                            Normal =
                            {
                                TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Far },
                                FontStyleDelta = FontStyle.Bold
                            },
                            Pressed = { BackColor = BackColor.Dim() },
                            Selected = { BackColor = BackColor.Dim() }
                        }
                    }
                }
            };
        }
        #endregion
        #region event procs
        private void edSearch_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Ignored while a search is being built, so repeated Enter presses do not start
            // overlapping searches.
            if (m_isSearching)
                return;

            if (e.Button.Index == 0) //Search
            {
                // Fewer than three characters clears the results and shows a hint instead of
                // querying; for example "ab" never reaches the server.
                if (edSearch.Text.Length >= 3)
                {
                    // For a patient search the index is queried here, blocking the UI thread on
                    // Wait. The ids are cached with their text so BuildSearchDataTable can reuse
                    // them, and the timing goes to the debug log.
                    if (SearchType == eSearchGroup.Patient)
                    {
                        var TickSearch = Stopwatch.StartNew();
                        Task<List<long>> t1 = SearchIndex.GetResults(eIndex.Patients, edSearch.Text);
                        t1.Wait();
                        m_searchPerIDs = t1.Result;
                        m_searchPerIDsText = edSearch.Text;
                        TickSearch.Stop();
                        eShared.WriteDebugLog("Azure Search Mode: " + (GlobalData.MSCognitiveServices ? "Command Line" : "Local Query"));
                        eShared.WriteDebugLog("Azure Search Index  : " + ("Patient - " + m_searchPerIDs.Count + " Results"));
                        eShared.WriteDebugLog("Azure Search Time   : " + TickSearch.Elapsed.TotalMilliseconds);
                    }

                    DoSearch();
                }
                else
                {
                    this.m_groupInfos.Clear();
                    this.tileBar1.Groups.Clear();
                    XtraMessageBox.Show("Please type 3 or more characters into the Search Box and press enter to commence your search...", "Search");
                }
            }
            else //Select Search Type
            {
                if (e.Button.Index == 1)
                {
                    // The point is worked out in the box's coordinates, below and left of button
                    // 1, then converted to screen coordinates for the menu.
                    Point pt = edSearch.PointToScreen(new Point(edSearch.Width - (edSearch.Properties.Buttons[1].Bounds.Width + 5), 7 + edSearch.Properties.Buttons[1].Bounds.Height));
                    cmsSearchType.Show(pt);
                }
            }

            edSearch.Focus();
            edSearch.SelectionLength = edSearch.Text.IsNullOrEmpty() ? 0 : edSearch.Text.Length;
        }
        /// <summary>
        /// Checks only the clicked item, then removes "tsmi" from its Name and parses the rest as
        /// eSearchGroup. tsmiAll yields "All", which is not a member, so SearchType becomes null
        /// and means Search All.
        /// </summary>
        private void OnSearchTypeClick(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = sender as ToolStripMenuItem;

            foreach (ToolStripMenuItem tsmi in cmsSearchType.Items.OfType<ToolStripMenuItem>())
            {
                tsmi.Checked = tsmi == clicked;
            }

            eSearchGroup group;
            if (clicked != null && Enum.TryParse(clicked.Name.Replace("tsmi", ""), out group))
                SearchType = group;
            else
                SearchType = null;
        }
        private void DoSearch()
        {
            // Every search starts from empty results and no pending tile.
            m_triggerTileInfo = null;
            m_groupInfos.Clear();
            tileBar1.Groups.Clear();

            StartSearch();

            // A null SearchType interpolates as "", so ToFind is "" for Search All and otherwise
            // the lower-case type name.
            string ToFind = $"{SearchType}".Split(' ')[0].ToLower();
            
            // Initial size before results: a 380 square for payment, credit, refund, purchase and
            // invoice searches, 530 for everything else including Search All; FinishSearch may
            // resize it.
            tileBar1.Size = new Size(SearchType == null || SearchType == eSearchGroup.Patient ? 530 : 
                ToFind == "payment" || ToFind == "credit" || ToFind == "refund" || ToFind == "purchase" || ToFind == "invoice" ? 380 : 530,
                SearchType == null || SearchType == eSearchGroup.Patient ? 530 : 
                ToFind == "payment" || ToFind == "credit" || ToFind == "refund" || ToFind == "purchase" || ToFind == "invoice" ? 380 : 530);

            // Both branches call FinishSearch once, after all tables are built. Search All runs
            // the eleven types one after another on the UI thread.
            if (SearchType.HasValue)
            {
                BuildSearchDataTable(SearchType.Value, edSearch.Text);

                FinishSearch();
            }
            else
            {
                foreach (eSearchGroup aSearchType in Enum.GetValues(typeof(eSearchGroup)))
                {
                    BuildSearchDataTable(aSearchType, edSearch.Text);
                }

                FinishSearch();
            }
        }
        /// <summary>
        /// Prepares the named server query for one record type. If it returns rows, the method
        /// reads the total from the matching count query and records a cGroupInfo with a display
        /// name, icon and colour. Types whose text checks fail return before querying.
        /// </summary>
        private void BuildSearchDataTable(eSearchGroup aSearchType, string SearchStr)
        {
            DataTable tblRes;

            string sql = null;
            
            switch (aSearchType)
            {
                case eSearchGroup.Patient:
                    // The patient query name depends on MSCognitiveServices.
                    if (GlobalData.MSCognitiveServices)
                        sql = "SearchText";
                    else
                        sql = "SearchLocalDB";

                    string select_list = "per_id, last_name, first_name, title, display_name, email_address";
                    string main_from = "patients";

                    var p = Shell.js();
                    p.a("select", select_list);
                    p.a("from", main_from);

                    // Search All asks no index: ids fetched for other text count as none.
                    if (SearchStr != m_searchPerIDsText && SearchType == eSearchGroup.Patient)
                    {
                        // Reached for a Patient search whose text changed since the last index
                        // query, as happens when typing triggers KeyUp; Result blocks until the
                        // index answers.
                        m_searchPerIDs = SearchIndex.GetResults(eIndex.Patients, SearchStr).Result;
                        m_searchPerIDsText = SearchStr;
                    }

                    // The id filter is used only when the cached ids belong to this exact text;
                    // otherwise "1 = 2" matches no patient. Search All therefore lists patients
                    // only when the last patient index query used the same text.
                    if (SearchStr == m_searchPerIDsText && !m_searchPerIDs.IsNullOrEmpty())
                        p.w(FilterWhereClause.Checkin(m_searchPerIDs));
                    else
                        p.w("1 = 2");

                    p.a("order by last_name, first_name");
                    p.a("limit @res_limit");

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);
                    _x(p.ToString());

                    break;
                

                case eSearchGroup.Contact:
                    sql = "SearchContactNames";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

                case eSearchGroup.Staff:
                    sql = "SearchStaffMembers";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

                case eSearchGroup.Company:
                    sql = "SearchCompanyNames";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

                case eSearchGroup.Invoice:
                    sql = "SearchAllInvoices";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

                case eSearchGroup.Payment:
                    sql = "SearchAllPayments";

                    // Payment, Credit and Refund share SearchAllPayments and are chosen by "zzz"
                    // in the text: Payment runs unless the text ends with "zzz", Credit only when
                    // it does, Refund only when the text starts with it. A skipped type adds no
                    // group.
                    if (!SearchStr.EndsWith("zzz"))
                    {
                        _db(sql);
                        _a("@SearchStr", SearchStr);
                        _i("@res_limit", m_resultLimit);
                    }
                    else
                        return;

                    break;

                case eSearchGroup.Credit:
                    sql = "SearchAllPayments";

                    if (SearchStr.EndsWith("zzz"))
                    {
                        _db(sql);
                        // Trim removes every leading and trailing 'z', so "smithzzz" is sent as
                        // "smith".
                        _a("@SearchStr", SearchStr.Trim(new[] { 'z' }));
                        _i("@res_limit", m_resultLimit);
                    }
                    else
                        return;

                    break;

                case eSearchGroup.Refund:
                    sql = "SearchAllPayments";

                    if (SearchStr.StartsWith("zzz"))
                    {
                        _db(sql);
                        _a("@SearchStr", SearchStr.Trim(new[] { 'z' }));
                        _i("@res_limit", m_resultLimit);
                    }
                    else
                        return;

                    break;

                case eSearchGroup.Purchase:
                    sql = "SearchAllPurchases";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

                case eSearchGroup.Item:
                    sql = "SearchStockItems";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;
                case eSearchGroup.Ticket:
                    sql = "SearchPatientTickets";

                    _db(sql);
                    _a("@SearchStr", SearchStr);
                    _i("@res_limit", m_resultLimit);

                    break;

            }

            // Every type that gets here is queried by the name held in sql.
            tblRes = g_QueryServer(sql);

            // Null or empty results add nothing, so groups appear only for types with hits.
            if (tblRes != null && tblRes.Rows.Count > 0)
            {
                cGroupInfo info = new cGroupInfo();

                // The group is added to the list before its fields are filled; nothing reads the
                // list in between.
                m_groupInfos.Add(info);

                info.tblResults = tblRes;

                // The total comes from a second query whose name adds "Counts"; TotalResults must
                // be a long.
                DataTable rowCountSet = g_QueryServer(sql + "Counts");
                info.NumResults = rowCountSet.GetFirstRow().Field<long>("TotalResults");

                switch (aSearchType)
                {
                    case eSearchGroup.Patient:
                        info.Name = "Patient";
                        info.ImgIdx = cImageManager.ImageIndex.PatientRecall;
                        info.BackColor = Color.FromArgb(155, 86, 155);
                        break;

                    case eSearchGroup.Contact:
                        info.Name = "Contact";
                        info.ImgIdx = cImageManager.ImageIndex.Contact;
                        info.BackColor = Color.FromArgb(220, 164, 66);
                        break;

                    case eSearchGroup.Staff:
                        info.Name = "Staff";
                        info.ImgIdx = cImageManager.ImageIndex.Staff;
                        info.BackColor = Color.YellowGreen;
                        break;

                    case eSearchGroup.Company:
                        info.Name = "Company";
                        info.ImgIdx = cImageManager.ImageIndex.billAll;
                        info.BackColor = Color.IndianRed;
                        break;

                    case eSearchGroup.Invoice:
                        info.Name = "Invoice";
                        info.ImgIdx = cImageManager.ImageIndex.billInvoice;
                        info.BackColor = Color.LightCoral;
                        break;

                    case eSearchGroup.Payment:
                        info.Name = "Payment";
                        info.ImgIdx = cImageManager.ImageIndex.billCash;
                        info.BackColor = Color.Teal;

                        break;

                    case eSearchGroup.Credit:
                        info.Name = "Credit";
                        info.ImgIdx = cImageManager.ImageIndex.billCredit;
                        info.BackColor = Color.LightSeaGreen;
                        break;

                    case eSearchGroup.Refund:
                        info.Name = "Refund";
                        info.ImgIdx = cImageManager.ImageIndex.billRefund;
                        info.BackColor = Color.Gold;
                        break;

                    case eSearchGroup.Purchase:
                        info.Name = "Purchase";
                        info.ImgIdx = cImageManager.ImageIndex.billPurchase;
                        info.BackColor = Color.BlueViolet;
                        break;

                    case eSearchGroup.Item:
                        info.Name = "Item";
                        info.ImgIdx = cImageManager.ImageIndex.Stock;
                        info.BackColor = Color.DodgerBlue;
                        break;

                    case eSearchGroup.Ticket:
                        info.Name = "Ticket";
                        info.ImgIdx = cImageManager.ImageIndex.Notice;
                        info.BackColor = Color.SlateBlue;
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a caption from named columns for each type; Item and Ticket get a fixed word.
        /// </summary>
        private string CalcTileName(eSearchGroup aSearchType, DataRow aRow)
        {
            string tmpStr = null;

            switch (aSearchType)
            {
                case eSearchGroup.Patient:
                    tmpStr = eshared.CombineStrings(aRow.GetString("title"), aRow.GetString("first_name"), aRow.GetString("last_name"));
                    break;

                case eSearchGroup.Contact:
                    tmpStr = "Contact " + aRow.GetString("title") + " " + aRow.GetString("display_name");
                    break;

                case eSearchGroup.Staff:
                    tmpStr = aRow.GetString("display_name");
                    break;

                case eSearchGroup.Company:
                    tmpStr = aRow.GetString("display_name");
                    break;

                case eSearchGroup.Invoice:
                    tmpStr = "Invoice " + aRow.GetString("file_no");
                    break;

                case eSearchGroup.Payment:
                    tmpStr = "Payment " + aRow.GetString("billing_no");
                    break;
                
                case eSearchGroup.Credit:
                    tmpStr = "Credit " + aRow.GetString("billing_no");
                    break;

                case eSearchGroup.Refund:
                    tmpStr = "Refund " + aRow.GetString("billing_no");
                    break;

                case eSearchGroup.Purchase:
                    tmpStr = "Purchase " + aRow.GetString("billing_no");
                    break;

                case eSearchGroup.Item:
                    tmpStr = "Item";
                    break;

                case eSearchGroup.Ticket:
                    tmpStr = "Ticket";
                    break;

            }

            return tmpStr;
        }
        private string CalcTileDescription(eSearchGroup aSearchType, DataRow aRow)
        {
            string tmpStr = null;

            DateTime? txDate;

            switch (aSearchType)
            {
                case eSearchGroup.Patient:
                    // When the row has no email, a database function is queried for that person's
                    // primary email, one query per row.
                    if (eshared.ContainsString( aRow.GetString("email_address")))
                        tmpStr = eshared.CombineStrings(aRow.GetString("title"), aRow.GetString("first_name"), aRow.GetString("last_name"), aRow.GetString("email_address"));
                    else
                        tmpStr = eshared.CombineStrings(aRow.GetString("title"), aRow.GetString("first_name"), aRow.GetString("last_name"), Shell.db($"select pso_get_primary_email({aRow.GetInt64("per_id")})").ToString());
                    break;

                case eSearchGroup.Contact:
                    tmpStr = aRow.GetString("dent_type");
                    break;

                case eSearchGroup.Staff:
                    tmpStr = aRow.GetString("dent_type");
                    break;

                case eSearchGroup.Company:
                    tmpStr = aRow.GetString("main_address");
                    break;

                case eSearchGroup.Invoice:
                    txDate = aRow.Field<DateTime?>("date_added");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by Dr" + " " + aRow.GetString("short_name"));
                    break;

                case eSearchGroup.Payment:
                    txDate = aRow.Field<DateTime?>("bill_date");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by" + " " + aRow.GetString("attended_to"));
                    break;

                case eSearchGroup.Credit:
                    txDate = aRow.Field<DateTime?>("bill_date");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by" + " " + aRow.GetString("short_name"));
                    break;

                case eSearchGroup.Refund:
                    txDate = aRow.Field<DateTime?>("bill_date");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by" + " " + aRow.GetString("short_name"));
                    break;

                case eSearchGroup.Purchase:
                    txDate = aRow.Field<DateTime?>("bill_date");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by" + " " + aRow.GetString("short_name"));
                    break;

                case eSearchGroup.Item:
                    // The price uses the "F" fixed-point format with the current culture's default
                    // number of decimals.
                    tmpStr = eshared.CombineStrings($"{aRow.GetInt32("stock_count").ToString()} Out of Stock", "$" + aRow.GetDecimal("price").ToString("F"));
                    break;

                case eSearchGroup.Ticket:
                    txDate = aRow.Field<DateTime?>("logged_on");
                    tmpStr = eshared.CombineStrings($"{(txDate == null ? "" : "added on " + ((DateTime)txDate).ToString(DTF.LGB))}", "by" + " " + aRow.GetString("logged_by"));
                    break;

            }

            return tmpStr;
        }
        private string Token(object obj, string sep = " ")
        {
            StringBuilder sb = new StringBuilder();

            if (obj is string)
                sb.a((string)obj, sep);
            else
            {
                bool pending = false;

                foreach (var value in (IEnumerable<object>)obj)
                {
                    if (pending)
                        sb.a(sep);

                    sb.a((string)value);
                    pending = true;
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Enter with non-empty text goes through the search button path and consumes the key. The
        /// three-character check happens there, so Enter on "ab" shows the hint.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == Keys.Return) && edSearch.Text != "")
            {
                edSearch_Properties_ButtonClick(null, new ButtonPressedEventArgs(edSearch.Properties.Buttons[0]));

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region UI Control Events
        /// <summary>
        /// Edits reach p_SearchFieldChanged only after Initialize.
        /// </summary>
        private void edSearch_EditValueChanged(object sender, EventArgs e)
        {
            if (m_initialized)
                p_SearchFieldChanged(sender, e);
        }
        /// <summary>
        /// Searches on every key release once 3 characters are present. Unlike the button path, it
        /// does not check m_isSearching.
        /// </summary>
        private void edSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (edSearch.Text.Length >= 3)
            {
                DoSearch();
            }
        }
        /// <summary>
        /// Builds a tooltip only for a tile actually under the mouse. ItemAt can return a tile
        /// whose drawn bounds miss the point, so the view-info bounds are checked as well.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == tileBar1 && e.Info == null)
            {
                TileItem item = tileBar1.ItemAt(e.ControlMousePosition);

                if (item != null)
                {
                    TileItemViewInfo info = tileBar1.CalcViewInfo().FindItemView(item);
                    if (!info.Bounds.Contains(e.ControlMousePosition))
                        item = null;
                }

                if (item is null || !tileBar1.Items.Contains(item))
                    return;

                cTileTagInfo tileInfo = (cTileTagInfo)item.Tag;

                if (tileInfo == null)
                    return;

                switch (tileInfo.SearchGroup)
                {
                    case eSearchGroup.Patient:
                        e.Info = new ToolTipControlInfo(item, $"Patient ID: {tileInfo.id}");
                        break;

                    case eSearchGroup.Contact:
                    // These four groups all label their id as a contact id.
                    case eSearchGroup.Company:
                    case eSearchGroup.Staff:
                    case eSearchGroup.Ticket:
                        e.Info = new ToolTipControlInfo(item, $"Contact ID: {tileInfo.id}");
                        break;

                    case eSearchGroup.Invoice:
                    case eSearchGroup.Payment:
                    case eSearchGroup.Credit:
                    case eSearchGroup.Refund:
                    case eSearchGroup.Purchase:
                        // Financial tiles show their SubText as the file number instead of the id.
                        e.Info = new ToolTipControlInfo(item, $"File Number: {tileInfo.SubText}");
                        break;

                    case eSearchGroup.Item:
                        e.Info = new ToolTipControlInfo(item, $"Item ID: {tileInfo.id}");
                        break;
                }

            }
        }
        #endregion
        #region Misc Methods

        /// <summary>
        /// FinishSearch treats Invoice, Payment, Credit, Refund, PO and Unknown from this mapping
        /// as the narrow financial layout.
        /// </summary>
        private eRecordType SearchTypeToRecordType(eSearchGroup aSearchType)
        {
            switch (aSearchType)
            {
                case eSearchGroup.Patient:
                    return eRecordType.Patient;
                case eSearchGroup.Contact:
                    return eRecordType.Contact;
                case eSearchGroup.Staff:
                    return eRecordType.Staff;
                case eSearchGroup.Company:
                    return eRecordType.Company;
                case eSearchGroup.Invoice:
                    return eRecordType.Invoice;
                case eSearchGroup.Payment:
                    return eRecordType.Payment;
                case eSearchGroup.Credit:
                    return eRecordType.Credit;
                case eSearchGroup.Refund:
                    return eRecordType.Refund;
                case eSearchGroup.Purchase:
                    return eRecordType.PO;
                case eSearchGroup.Item:
                    return eRecordType.Item;
                case eSearchGroup.Ticket:
                    return eRecordType.Ticket;
                default:
                    return eRecordType.Unknown;
            }
        }
        /// <summary>
        /// All five financial groups open the Finances frame.
        /// </summary>
        private eFrameType SearchTypeToFrameType(eSearchGroup aSearchType)
        {
            switch (aSearchType)
            {
                case eSearchGroup.Patient:
                    return eFrameType.Patients;
                case eSearchGroup.Contact:
                    return eFrameType.Contacts;
                case eSearchGroup.Staff:
                    return eFrameType.Staff;
                case eSearchGroup.Company:
                    return eFrameType.Companies;
                case eSearchGroup.Invoice:
                    return eFrameType.Finances;
                case eSearchGroup.Payment:
                    return eFrameType.Finances;
                case eSearchGroup.Credit:
                    return eFrameType.Finances;
                case eSearchGroup.Refund:
                    return eFrameType.Finances;
                case eSearchGroup.Purchase:
                    return eFrameType.Finances;
                case eSearchGroup.Item:
                    return eFrameType.Items;
                case eSearchGroup.Ticket:
                    return eFrameType.HelpDesk;
                default:
                    return eFrameType.Unknown;
            }
        }
        #endregion

        /// <summary>
        /// With Search All the record opens at once. With a chosen type the tile is remembered and
        /// a 500 ms timer opens it. A second click within that time replaces the remembered tile:
        /// the first timer to fire opens the latest tile and clears it, and the later timer finds
        /// null and returns.
        /// </summary>
        private void tileBar1_ItemClick(object sender, TileItemEventArgs e)
        {
            TileBarItem currTile = (TileBarItem)e.Item;
            cTileTagInfo tagInfo = (cTileTagInfo)currTile.Tag;
            
            // The frame argument is the view mode and the record id joined by a comma.
            if (SearchType == null)
                GlobalData.mainForm.ShowFrame(this, this.SearchTypeToFrameType(tagInfo.SearchGroup), eScreenLocation.InNewPanelTab, $"{eFrameMode.viewMode},{tagInfo.id}");
            else
            {
                m_triggerTileInfo = tagInfo;
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Tick += t_Tick;
                t.Interval = 500;
                t.Enabled = true;
            }
        }

        #endregion

        private void t_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Enabled = false;

            // Each timer disables itself on its first tick, so it fires only once.
            if (m_triggerTileInfo == null) return;

            // CloseOnClickInOwner is on only while ShowFrame runs, then turned off again; this
            // requires the panel to sit inside a FlyoutPanel.
            ParentFlyoutPanel.Properties.CloseOnClickInOwner = true;
            GlobalData.mainForm.ShowFrame(this, this.SearchTypeToFrameType(m_triggerTileInfo.SearchGroup), eScreenLocation.InNewPanelTab, $"{eFrameMode.viewMode},{m_triggerTileInfo.id}");
            ParentFlyoutPanel.Properties.CloseOnClickInOwner = false;

            // Cleared so later timers and new clicks find nothing pending.
            m_triggerTileInfo = null;
        }
    }
}
