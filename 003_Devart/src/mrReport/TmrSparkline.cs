/*
 * Stores the display settings of a single sparkline: its type, a cell format, and for each element
 * (the series, negative points, markers, high, low, first and last points) a colour, a theme index
 * and a tint/shade value. Every element except the series also has a visibility flag. Public
 * access is read-only through properties that return the fields as they are. State changes through
 * MettreParDefaut, which the constructor calls, through Renseigner, which sets every value in one
 * call, or through the internal fields. The constructor also creates a bordered TmrFormatCellule,
 * which Liberer frees before the sparkline itself.
 */
using mrConstante;
using mrFormatCellule;
namespace mrReport {
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	/// <summary>
/// Synthonise la représentation 'sommaire' des données affichées par un sparkline.
///  Il faut techniquement construire une représentation synthétique des données.
///  Ce n'est pas un container de données, c'est un résumé.
/// </summary>
[TUnitNameAttribute("mrReport")]
public class TmrSparkline {
	/// <summary>
	/// The fields come in groups of Color, Theme and TintShade, plus Visible for every group except
	/// the series. Their names must stay in line with the matching parameters of Renseigner.
	/// </summary>
	internal TSparklineType FTypeSparkline;
	// Couleur de la série
	internal int FSeriesColorColor;
	internal int FSeriesColorTheme;
	internal double FSeriesColorTintShade;
	// Couleur si trendline negative
	internal int FNegativeColor;
	internal int FNegativeTheme;
	internal double FNegativeTintShade;
	internal bool FNegativeVisible;
	// Couleur des marqueurs
	internal int FMarkersColor;
	internal int FMarkersTheme;
	internal double FMarkersTintShade;
	internal bool FMarkersVisible;
	// Couleur du point high
	internal int FHighPointColor;
	internal int FHighPointTheme;
	internal double FHighPoinTintShade;
	internal bool FHighPointVisible;
	// Couleur du point Low
	internal int FLowPointColor;
	internal int FLowPointTheme;
	internal double FLowPointTintShade;
	internal bool FLowPointVisible;
	// couleur de la valeur la plus première
	internal int FFirstPointColor;
	internal int FFirstPointTheme;
	internal double FFirstPointTintShade;
	internal bool FFirstPointvisible;
	// Couleur du poit visible
	internal int FLastPointColor;
	internal int FLastPointTheme;
	internal double FLastPointTintShade;
	internal bool FLastPointVisible;
	// format de la cellule
	internal TmrFormatCellule FFormatCellule;
/// <summary>
/// Every property below has only a getter, so callers outside the assembly can change values only
/// through Renseigner or MettreParDefaut.
/// </summary>
[System.ComponentModel.Browsable(false)]
public TSparklineType TypeSparkline {
	get {
		TSparklineType result = this.FTypeSparkline;
		return result;
	}
}
/// <summary>
/// Couleur de la série
/// </summary>
[System.ComponentModel.Browsable(false)]
public int SeriesColorColor {
	get {
		int result = this.FSeriesColorColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int SeriesColorTheme {
	get {
		int result = this.FSeriesColorTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double SeriesColorTintShade {
	[return: Extended]
	get {
		double result = this.FSeriesColorTintShade;
		return result;
	}
}
/// <summary>
/// Couleur si trendline negative
/// </summary>
[System.ComponentModel.Browsable(false)]
public int NegativeColor {
	get {
		int result = this.FNegativeColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int NegativeTheme {
	get {
		int result = this.FNegativeTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double NegativeTintShade {
	[return: Extended]
	get {
		double result = this.FNegativeTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool NegativeVisible {
	get {
		bool result = this.FNegativeVisible;
		return result;
	}
}
/// <summary>
/// Couleur des marqueurs
/// </summary>
[System.ComponentModel.Browsable(false)]
public int MarkersColor {
	get {
		int result = this.FMarkersColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int MarkersTheme {
	get {
		int result = this.FMarkersTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double MarkersTintShade {
	[return: Extended]
	get {
		double result = this.FMarkersTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool MarkersVisible {
	get {
		bool result = this.FMarkersVisible;
		return result;
	}
}
/// <summary>
/// Couleur du point high
/// </summary>
[System.ComponentModel.Browsable(false)]
public int HighPointColor {
	get {
		int result = this.FHighPointColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int HighPointTheme {
	get {
		int result = this.FHighPointTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double HighPoinTintShade {
	[return: Extended]
	get {
		double result = this.FHighPoinTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool HighPointVisible {
	get {
		bool result = this.FHighPointVisible;
		return result;
	}
}
/// <summary>
/// Couleur du point Low
/// </summary>
[System.ComponentModel.Browsable(false)]
public int LowPointColor {
	get {
		int result = this.FLowPointColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int LowPointTheme {
	get {
		int result = this.FLowPointTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double LowPointTintShade {
	[return: Extended]
	get {
		double result = this.FLowPointTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool LowPointVisible {
	get {
		bool result = this.FLowPointVisible;
		return result;
	}
}
/// <summary>
/// couleur de la valeur la plus première
/// </summary>
[System.ComponentModel.Browsable(false)]
public int FirstPointColor {
	get {
		int result = this.FFirstPointColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int FirstPointTheme {
	get {
		int result = this.FFirstPointTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double FirstPointTintShade {
	[return: Extended]
	get {
		double result = this.FFirstPointTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool FirstPointVisible {
	get {
		bool result = this.FFirstPointvisible;
		return result;
	}
}
/// <summary>
/// Couleur du poit visible
/// </summary>
[System.ComponentModel.Browsable(false)]
public int LastPointColor {
	get {
		int result = this.FLastPointColor;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public int LastPointTheme {
	get {
		int result = this.FLastPointTheme;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public double LastPointTintShade {
	[return: Extended]
	get {
		double result = this.FLastPointTintShade;
		return result;
	}
}
[System.ComponentModel.Browsable(false)]
public bool LastPointVisible {
	get {
		bool result = this.FLastPointVisible;
		return result;
	}
}
/// <summary>
/// format de la cellule
/// </summary>
[System.ComponentModel.Browsable(false)]
public TmrFormatCellule FormatCellule {
	get {
		TmrFormatCellule result = this.FFormatCellule;
		return result;
	}
}
/// <summary>
/// MettreParDefaut runs before the format cell exists; it touches no format setting, so this order
/// is harmless.
/// </summary>
public TmrSparkline() {
	MettreParDefaut();
	this.FFormatCellule = new TmrFormatCellule();
	// The borders are switched on, with medium top, bottom, left and right edges and no inner
	// vertical or horizontal lines, so the sparkline cell is framed as a single box.
	this.FFormatCellule.IsBordureActive = true;
	this.FFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	this.FFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	this.FFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
	this.FFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
	this.FFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
	this.FFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
}
/// <summary>
/// Frees the owned format cell, if there is one, before freeing the sparkline, so both are released
/// by a single call.
/// </summary>
public void Liberer() {
	if (FFormatCellule != null)
	{
		this.FFormatCellule.Liberer();
	}
	this.Free();
}
/// <summary>
/// Resets the type to a line sparkline and every Theme, TintShade and Visible field to constants.
/// All seven Visible flags share one constant. The Color fields are not touched: on a new instance
/// they stay at 0, and otherwise they keep their last values.
/// </summary>
public void MettreParDefaut() {
	FTypeSparkline = TSparklineType.slSparklineLigne;
	// Couleur de la série
	this.FSeriesColorTheme = mrConstante.Units.mrConstante.cDefautSparklineSeriesColorTheme;
	this.FSeriesColorTintShade = mrConstante.Units.mrConstante.cDefautSparklineSeriesColorTintShade;
	// Couleur si trendline negative
	this.FNegativeTheme = mrConstante.Units.mrConstante.cDefautSparklineNegativeTheme;
	this.FNegativeTintShade = mrConstante.Units.mrConstante.cDefautSparklineNegativeTintShade;
	this.FNegativeVisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
	// Couleur des marqueurs
	this.FMarkersTheme = mrConstante.Units.mrConstante.cDefautSparklineMarkersTheme;
	this.FMarkersTintShade = mrConstante.Units.mrConstante.cDefautSparklineMarkersTintShade;
	this.FMarkersVisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
	// Couleur du point high
	this.FHighPointTheme = mrConstante.Units.mrConstante.cDefautSparklineHighPointTheme;
	this.FHighPoinTintShade = mrConstante.Units.mrConstante.cDefautSparklineHighPoinTintShade;
	this.FHighPointVisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
	// Couleur du point Low
	this.FLowPointTheme = mrConstante.Units.mrConstante.cDefautSparklineLowPointTheme;
	this.FLowPointTintShade = mrConstante.Units.mrConstante.cDefautSparklineLowPointTintShade;
	this.FLowPointVisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
	// couleur de la valeur la plus première
	this.FFirstPointTheme = mrConstante.Units.mrConstante.cDefautSparklineFirstPointTheme;
	this.FFirstPointTintShade = mrConstante.Units.mrConstante.cDefautSparklineFirstPointTintShade;
	this.FFirstPointvisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
	// Couleur du poit visible
	this.FLastPointTheme = mrConstante.Units.mrConstante.cDefautSparklineLastPointTheme;
	this.FLastPointTintShade = mrConstante.Units.mrConstante.cDefautSparklineLastPointTintShade;
	this.FLastPointVisible = mrConstante.Units.mrConstante.cDefautSparklineBoolean;
}
/// <summary>
/// Always returns an empty string, whatever the settings are.
/// </summary>
public string ToString() {
	string result = "";
	return result;
}
/// <summary>
/// Overwrites every setting except the format cell. The parameters run group by group in field
/// order, with the type passed last even though it is assigned first. Because every value is
/// positional, swapping two arguments of the same type still compiles.
/// </summary>
public void Renseigner(int aSeriesColorColor, int aSeriesColorTheme, [Extended] double aSeriesColorTintShade, int aNegativeColor, int aNegativeTheme, [Extended] double aNegativeTintShade, bool aNegativeVisible, int aMarkersColor, int aMarkersTheme, [Extended] double aMarkersTintShade, bool aMarkersVisible, int aHighPointColor, int aHighPointTheme, [Extended] double aHighPoinTintShade, bool aHighPointVisible, int aLowPointColor, int aLowPointTheme, [Extended] double aLowPointTintShade, bool aLowPointVisible, int aFirstPointColor, int aFirstPointTheme, [Extended] double aFirstPointTintShade, bool aFirstPointVisible, int aLastPointColor, int aLastPointTheme, [Extended] double aLastPointTintShade, bool aLastPointVisible, TSparklineType aType) {
	FTypeSparkline = aType;
	this.FSeriesColorColor = aSeriesColorColor;
	this.FSeriesColorTheme = aSeriesColorTheme;
	this.FSeriesColorTintShade = aSeriesColorTintShade;
	this.FNegativeColor = aNegativeColor;
	this.FNegativeTheme = aNegativeTheme;
	this.FNegativeTintShade = aNegativeTintShade;
	this.FNegativeVisible = aNegativeVisible;
	this.FMarkersColor = aMarkersColor;
	this.FMarkersTheme = aMarkersTheme;
	this.FMarkersTintShade = aMarkersTintShade;
	this.FMarkersVisible = aMarkersVisible;
	this.FHighPointColor = aHighPointColor;
	this.FHighPointTheme = aHighPointTheme;
	this.FHighPoinTintShade = aHighPoinTintShade;
	this.FHighPointVisible = aHighPointVisible;
	this.FLowPointColor = aLowPointColor;
	this.FLowPointTheme = aLowPointTheme;
	this.FLowPointTintShade = aLowPointTintShade;
	this.FLowPointVisible = aLowPointVisible;
	this.FFirstPointColor = aFirstPointColor;
	this.FFirstPointTheme = aFirstPointTheme;
	this.FFirstPointTintShade = aFirstPointTintShade;
	this.FFirstPointvisible = aFirstPointVisible;
	this.FLastPointColor = aLastPointColor;
	this.FLastPointTheme = aLastPointTheme;
	this.FLastPointTintShade = aLastPointTintShade;
	this.FLastPointVisible = aLastPointVisible;
}
  /// <summary>
  /// Hands the instance to TObjectHelper.Free. Liberer calls this after it has freed
  /// FFormatCellule.
  /// </summary>
  public void Free()
   {
   TObjectHelper.Free(this);
   }
/// <summary>
/// Forces the class constructor of Units.mrReport to run before the first TmrSparkline is used, so
/// the unit's initialisation has already happened by then.
/// </summary>
static TmrSparkline() {
	RuntimeHelpers.RunClassConstructor(typeof(Units.mrReport).TypeHandle);
}
}
}
