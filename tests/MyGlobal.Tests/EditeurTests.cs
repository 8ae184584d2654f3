using MyGlobal.Annexe;
using Xunit;

namespace MyGlobal.Tests
{
    public class EditeurTests
    {
        [Fact]
        public void ProductNamesComeFromTheAssemblyAttributes()
        {
            Assert.Equal("Center", Editeur.NomProduits[EnumProduit.Center]);
            Assert.Equal("Page", Editeur.NomProduits[(EnumProduit)10]);
            Assert.Equal("1.0.0.0", Editeur.Version);
        }
    }
}
