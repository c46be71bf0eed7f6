using System.Drawing;

namespace COVar
{
	/// <summary>Constants the screens share.</summary>
	public static class ConstantVariable
	{
		/// <summary>The background of a read-only editor, the colour of a label.</summary>
		public static readonly Color _labelColor = SystemColors.Control;
	}
}
