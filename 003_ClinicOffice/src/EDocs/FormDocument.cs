/*
 * Holds the data model that DynamicFormHelper fills: a DynamicForm holds an ordered list of
 * Sections, each Section an ordered list of Fields, and list-type Fields carry ListItem id/value
 * pairs. Every class is marked Serializable, so a whole form can be serialized as one object
 * graph, provided each Field Value object is itself serializable. Besides plain get/set
 * properties, the only logic is AddSection, AddField and the tag-stripping Placeholder.
 */
using CO_DB;
using System;
using System.Collections.Generic;

using System.Windows.Forms; // for controls

namespace EDocs
{
    #region classes

    [Serializable()]
    public class DynamicForm
    {
        #region private data

        private string m_name;
        private string m_description;
        private List<Section> m_sections = new List<Section>();

        #endregion

        #region constructors

        public DynamicForm()
        {
            m_sections = new List<Section>();
        }

        #endregion

        #region Form

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public List<Section> Sections
        {
            get { return m_sections; }
            set { m_sections = value; }
        }

        /// <summary>
        /// Appends to the end and returns the new section, so the most recently added section is
        /// always the last one in Sections, which DynamicFormHelper relies on when placing fields.
        /// </summary>
        public Section AddSection(string aTitle, int aNest) 
        {
            Section section = new Section(aTitle, aNest);
            m_sections.Add(section);
            return section;
        }

        #endregion
    }

    [Serializable()]
    public class Section : Object 
    {
        #region private data

        private int m_nest;
        private string m_title;
        private List<Field> m_fields;

        #endregion

        #region constructor

        /// <summary>
        /// The parameterless constructor leaves Title null and Nest at 0; only the field list is
        /// created.
        /// </summary>
        public Section()
        {
            m_fields = new List<Field>();
        }

        public Section(string aTitle, int aNest)
        {
            m_title = aTitle;
            m_nest = aNest;
            m_fields = new List<Field>();
        }

        #endregion

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public int Nest
        {
            get { return m_nest;}
            set { m_nest = value; }
        }

        public List<Field> Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        #region Methods

        /// <summary>
        /// Returns the same instance passed in, so calls can be chained or the field kept by the
        /// caller.
        /// </summary>
        public Field AddField(Field aField)
        {
            m_fields.Add(aField);
            return aField;
        }

        #endregion
    }

    [Serializable()]
    public class Field
    {
        #region private data

        private string m_name;
        private string m_displayName;
        private string m_displayNameTip;
        private string m_comment;
        /// <summary>
        /// Holds whatever object the source control returned, with no conversion to match
        /// ControlType.
        /// </summary>
        private object m_value;
        private eValidation m_validation;
        private bool m_readOnly;
        private bool m_hideLabel;
        private eControlType m_controlType;
        private List<ListItem> m_listItems;

        /// <summary>
        /// Min, Max, Step and Decimals are kept as strings, exactly as copied from the card
        /// properties, and are set only for Integer and Decimal fields.
        /// </summary>
        private string m_min;
        private string m_max;
        private string m_step;
        private string m_decimals;
        #endregion

        #region properties

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// Built from Name, not DisplayName; Name must be set before reading this, as Regex.Replace
        /// rejects a null input.
        /// </summary>
        public string Placeholder
        {
            get { return StripHTMLTags(m_name); }
        }

        public string DisplayNameTip
        {
            get { return m_displayNameTip; }
            set { m_displayNameTip = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public eValidation Validation
        {
            get { return m_validation; }
            set { m_validation = value; }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        public bool HideLabel
        {
            get { return m_hideLabel; }
            set { m_hideLabel = value; }
        }

        public eControlType ControlType
        {
            get { return m_controlType; }
            set { m_controlType = value; }
        }

        public List<ListItem> ListItems
        {
            get { return m_listItems; }
            set { m_listItems = value; }
        }

        public string Min
        {
            get { return m_min; }
            set { m_min = value; }
        }

        public string Max
        {
            get { return m_max; }
            set { m_max = value; }
        }

        public string Step
        {
            get { return m_step; }
            set { m_step = value; }
        }

        public string Decimals
        {
            get { return m_decimals; }
            set { m_decimals = value; }
        }

        #endregion

        #region private funcs

        private string StripHTMLTags(string Text)
        {
            // The lazy "<.*?>" removes each tag from "<" to the nearest ">", and (?s) lets a tag
            // span line breaks; for example "<b>Weight</b>" becomes "Weight".
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("(?s)<.*?>");
            return regEx.Replace(Text, string.Empty);
        }
        #endregion
    }

    [Serializable()]
    public class ListItem
    {
        private string m_id;
        private string m_value;

        public string ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
    #endregion
}
