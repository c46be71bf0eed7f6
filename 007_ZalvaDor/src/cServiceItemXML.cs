/*
 * Holds one service item's values as nullable properties and renders them as an XML fragment
 * string built by concatenation. GenerateXML writes a ServiceItem element. Most optional elements
 * appear only when their property is non-null. String values pass through SecurityElement.Escape,
 * while dates, the setting, the VAT indicator and booleans are formatted by cUtils. Up to three
 * Procedure elements follow the totals. CopyTo copies property values by reflection to another
 * instance, optionally only the named ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;

namespace ZalvaDor
{
    [Serializable()]
    public class cServiceItemXML
    {

	#region helper functions

	/// <summary>
	/// The scope attribute and setting start non-null, so a fresh object writes Claim and
	/// ConsultingRoom unless they are changed; every other property starts null.
	/// </summary>
	public cServiceItemXML()
	{
		SI_CUIDScopeAttr = eCuidScopeAttr.Claim;
		SI_Setting = eEventSetting.ConsultingRoom;
	}

	public String GenerateXML()
	{
		// Cuid, ProviderNo, Units, Setting and NetTotal are always emitted, even when null: a null
		// int? or decimal? gives an empty string from ToString, so a null SI_CUID yields an empty
		// Cuid element. ServiceCode and IndStdCode are skipped for null or "", but Description
		// only for null, so "" gives an empty Description element. Decimals use ToString(), so
		// their format follows the current culture.
		String result = "<ServiceItem>" +
			"<Cuid IdScope='" + SI_CUIDScopeAttr.ToString() + "'>" + SI_CUID.ToString() + "</Cuid>" +
			((SI_ServiceCode != null && SI_ServiceCode != "") ? "<ServiceCode>" + SecurityElement.Escape(SI_ServiceCode) + "</ServiceCode>" : "") +
			((SI_IndStdCode != null && SI_IndStdCode != "") ? "<IndStdCode" + ((SI_IndStdCodeSchemeAttr != null) ? " Scheme='" + SecurityElement.Escape(SI_IndStdCodeSchemeAttr) + "'" : "") + ">" + SecurityElement.Escape(SI_IndStdCode) + "</IndStdCode>" : "") +
			((SI_FDOS != null) ? "<FDOS>" + cUtils.ConvertDTToXML(SI_FDOS) + "</FDOS>" : "") +
			((SI_LDOS != null) ? "<LDOS>" + cUtils.ConvertDTToXML(SI_LDOS) + "</LDOS>" : "") +
			"<ProviderNo" + ((SI_ProviderNoSchemeAttr != null) ? " Scheme='" + SecurityElement.Escape(SI_ProviderNoSchemeAttr) + "'" : "") + ">" + SecurityElement.Escape(SI_ProviderNo) + "</ProviderNo>" +
			"<Units>" + SI_Units.ToString() + "</Units>" +
			"<Setting>" + cUtils.ConvertEventSettingToXML(SI_Setting) + "</Setting>" +
			"<NetTotal>" + SI_NetTotal.ToString() + "</NetTotal>" +
			((SI_Description != null) ? "<Description>" + SecurityElement.Escape(SI_Description) + "</Description>" : "") +
			((SI_GrossTotal != null) ? "<GrossTotal>" + SI_GrossTotal.ToString() + "</GrossTotal>" : "") +
			((SI_DiscTotal != null) ? "<DiscountTotal>" + SI_DiscTotal.ToString() + "</DiscountTotal>" : "") +
			((SI_VATTotal != null) ? "<VATtotal>" + SI_VATTotal.ToString() + "</VATtotal>" : "") +
			((SI_VATIndicator != null) ? "<VATindicator>" + cUtils.ConvertVATIndicatorToXML(SI_VATIndicator.Value) + "</VATindicator>" : "") +
			((SI_VATRate != null) ? "<VATrate>" + SI_VATRate.ToString() + "</VATrate>" : "");

		// Procedures are written in slot order 1, 2, 3, and each slot is keyed on its code alone.
		// A scheme, primary flag or date set without its code is never emitted. ProcDate passes
		// true to ConvertDTToXML, unlike FDOS and LDOS.
		if (SI_ProcCode1 != null)
		{
			result += "<Procedure><ProcCode" + ((SI_ProcCodeScheme1 != null) ? " Scheme='" + SecurityElement.Escape(SI_ProcCodeScheme1) + "' " : "") +
				((SI_ProcCodePrimary1 != null) ? " Primary='" + cUtils.ConvertBoolToXML(SI_ProcCodePrimary1) + "'" : "") + ">" + SecurityElement.Escape(SI_ProcCode1) + "</ProcCode>" +
				((SI_ProcDate1 != null) ? "<ProcDate>" + cUtils.ConvertDTToXML(SI_ProcDate1, true) + "</ProcDate>" : "") +
				"</Procedure>";
		}
		if (SI_ProcCode2 != null)
		{
			result += "<Procedure><ProcCode" + ((SI_ProcCodeScheme2 != null) ? " Scheme='" + SecurityElement.Escape(SI_ProcCodeScheme2) + "' " : "") +
				((SI_ProcCodePrimary2 != null) ? " Primary='" + cUtils.ConvertBoolToXML(SI_ProcCodePrimary2) + "'" : "") + ">" + SecurityElement.Escape(SI_ProcCode2) + "</ProcCode>" +
				((SI_ProcDate2 != null) ? "<ProcDate>" + cUtils.ConvertDTToXML(SI_ProcDate2, true) + "</ProcDate>" : "") +
				"</Procedure>";
		}
		if (SI_ProcCode3 != null)
		{
			result += "<Procedure><ProcCode" + ((SI_ProcCodeScheme3 != null) ? " Scheme='" + SecurityElement.Escape(SI_ProcCodeScheme3) + "' " : "") +
				((SI_ProcCodePrimary3 != null) ? " Primary='" + cUtils.ConvertBoolToXML(SI_ProcCodePrimary3) + "'" : "") + ">" + SecurityElement.Escape(SI_ProcCode3) + "</ProcCode>" +
				((SI_ProcDate3 != null) ? "<ProcDate>" + cUtils.ConvertDTToXML(SI_ProcDate3, true) + "</ProcDate>" : "") +
				"</Procedure>";
		}

		// closing line
		result += "</ServiceItem>";

		return result;
	}

	/// <summary>
	/// Each public property of this object's runtime type is looked up by name on the destination's
	/// runtime type and assigned the same value, so the destination type must have every property
	/// being copied. A null list copies everything. Names are matched with List.Contains, so the
	/// match is exact and case-sensitive, and unknown names are ignored.
	/// </summary>
	public void CopyTo(cServiceItemXML aDestObj, List<String> OnlyTheseFields = null)
	{
		foreach (var currPI in this.GetType().GetProperties())
		{
			if (OnlyTheseFields == null || OnlyTheseFields.Contains(currPI.Name))
			{
				aDestObj.GetType().GetProperty(currPI.Name).SetValue(aDestObj, currPI.GetValue(this, null), null);
			}
		}
	}

	#endregion

    #region The fields

	[ReqProp]
	[HiddenProp]
	public int? SI_CUID { get; set; }

	[HiddenProp]
	public eCuidScopeAttr? SI_CUIDScopeAttr { get; set; }

	public String SI_IndStdCode { get; set; }

	public String SI_IndStdCodeSchemeAttr { get; set; }

	public String SI_ServiceCode { get; set; }

	[ReqProp]
	public DateTime? SI_FDOS { get; set; }

	[ReqProp]
	public DateTime? SI_LDOS { get; set; }

	[ReqProp]
	public String SI_ProviderNo { get; set; }

	public String SI_ProviderNoSchemeAttr { get; set; }

	[ReqProp]
	public eEventSetting? SI_Setting { get; set; }

	[ReqProp]
	[ROProp]
	public int? SI_Units { get; set; }

	public String SI_Description { get; set; }

	[ReqProp]
	[ROProp]
	public decimal? SI_NetTotal { get; set; }

	[ROProp]
	public decimal? SI_GrossTotal { get; set; }

	[ROProp]
	public decimal? SI_DiscTotal { get; set; }

	[ROProp]
	public decimal? SI_VATTotal { get; set; }

	/// <summary>
	/// GenerateXML reads .Value only after the null check, so a null indicator just omits
	/// VATindicator.
	/// </summary>
	[ROProp]
	public eVATIndicator? SI_VATIndicator { get; set; }

	[ROProp]
	public decimal? SI_VATRate { get; set; }

	/// <summary>
	/// Three fixed procedure slots, each made of a code, a scheme attribute, a primary flag and a
	/// date; there is no fourth slot.
	/// </summary>
	public String SI_ProcCode1 { get; set; }

	public String SI_ProcCodeScheme1 { get; set; }

	public Boolean? SI_ProcCodePrimary1 { get; set; }

	public DateTime? SI_ProcDate1 { get; set; }

	public String SI_ProcCode2 { get; set; }

	public String SI_ProcCodeScheme2 { get; set; }

	public Boolean? SI_ProcCodePrimary2 { get; set; }

	public DateTime? SI_ProcDate2 { get; set; }

	public String SI_ProcCode3 { get; set; }

	public String SI_ProcCodeScheme3 { get; set; }

	public Boolean? SI_ProcCodePrimary3 { get; set; }

	public DateTime? SI_ProcDate3 { get; set; }
	#endregion
    }
}
