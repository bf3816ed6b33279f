using System;
using LanredorPluginInterface;

namespace CRFractal
{
	/// <summary>
	/// Makes one of the program's own formulas available through the plug-in holder, as a loaded
	/// plug-in's PluginInfo does.
	/// </summary>
	public class RFractalFormulaPluginInfo : IPluginInfo
	{
		private string mName;
		private Type mFormulaType;

		public RFractalFormulaPluginInfo ( string nName, Type nFormulaType ) {
			this.mName			= nName;
			this.mFormulaType	= nFormulaType;
		}

		public string Name {
			get {
				return this.mName;
			}
		}

		public RFractalFormulaAbstract GetFormula () {
			return ( RFractalFormulaAbstract ) Activator.CreateInstance ( this.mFormulaType );
		}

		public RFractalFormulaAbstract GetFormula ( string StartDirectory ) {
			return ( RFractalFormulaAbstract ) Activator.CreateInstance ( this.mFormulaType, StartDirectory );
		}
	}
}
