using System;
using System.Collections.Generic;

using mrConstante;

internal sealed class ColumnDefinition
{
    /// <summary>
    /// le nom de l’information
    /// </summary>
    private string _Name;
    /// <summary>
    /// pour savoir s’il faut ou non l’afficher
    /// </summary>
    private bool _IsVisible;
    /// <summary>
    /// le type de donnée du champ affiché
    /// </summary>
    private TChampType _Type;
    /// <summary>
    /// les différentes valeurs de code
    /// </summary>
    private Dictionary<string, string> _Code;

    /// <summary>
    /// constructeur simplifié
    /// </summary>
    internal ColumnDefinition(string Name_o)
    {
        // Builds a dimension column; IsVisible keeps its default of false.
        init(Name_o, TChampType.ftmrTexte);
    }

    /// <summary>
    /// constructeur complet
    /// </summary>
    internal ColumnDefinition(string Name_o, TChampType Type_o, bool IsVisible_o)
    {
        // init must run first because it sets the name, the type and the empty Code map.
        init(Name_o, Type_o);
        IsVisible = IsVisible_o;
    }

    internal string Name
    {
        get { return _Name; }
        // Name can only be set inside the class, so it stays as given at construction.
        private set { _Name = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating the type of data of the displayed field
    /// </summary>
    internal TChampType Type
    {
        get { return _Type; }
        set { _Type = value; }
    }

    internal bool IsVisible
    {
        get { return _IsVisible; }
        set { _IsVisible = value; }
    }

    internal Dictionary<string, string> Code
    {
        get { return _Code; }
        private set { _Code = value; }
    }

    private void init(string Name_o, TChampType Type_o)
    {
        _Name = Name_o;
        _Type = Type_o;
        // Code always starts empty and is never null; its setter is private, but callers can still
        // add or change entries.
        _Code = new Dictionary<string, string>();
    }
}
