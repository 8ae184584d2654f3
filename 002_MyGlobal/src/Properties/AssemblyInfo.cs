using System.Reflection;
using System.Runtime.CompilerServices;
using MyGlobal.Annexe;

// Read at start-up by MyGlobal.Annexe.Editeur: one Produit attribute per EnumProduit name.
[assembly: AssemblyTitle("MyGlobal")]
[assembly: InternalsVisibleTo("Center")]
[assembly: AssemblyCompany("Center")]
[assembly: AssemblyCopyright("Copyright © Center")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: Editeur("c", @"Software\Center")]
[assembly: SuffixeVersion("")]
[assembly: Produit(EnumProduit.Data, "Data")]
[assembly: Produit(EnumProduit.Datarun, "Datarun")]
[assembly: Produit(EnumProduit.Datarunwin, "Datarunwin")]
[assembly: Produit(EnumProduit.Builder, "Builder")]
[assembly: Produit(EnumProduit.Viewer, "Viewer")]
[assembly: Produit(EnumProduit.Messenger, "Messenger")]
[assembly: Produit(EnumProduit.Messengerrun, "Messengerrun")]
[assembly: Produit(EnumProduit.Messengerrunwin, "Messengerrunwin")]
[assembly: Produit(EnumProduit.Server, "Server")]
[assembly: Produit(EnumProduit.Console, "Console")]
[assembly: Produit(EnumProduit.Page, "Page")]
[assembly: Produit(EnumProduit.Center, "Center")]
[assembly: Produit(EnumProduit.Express, "Express")]
[assembly: Produit(EnumProduit.CenterPlus, "Center Plus")]
