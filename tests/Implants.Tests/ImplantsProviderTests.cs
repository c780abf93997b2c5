using System;
using System.Linq;
using System.Xml;
using Implants;
using norvalin.Utilities.DBAccess;
using Xunit;
using States = Implants.ImplantsProvider.EImplantsProviderStates;

namespace Implants.Tests
{
    /// <summary>
    /// The jobs of 054 through ImplantsProvider, on the catalogue loaded from
    /// 054_Implants/sql/implants.schema.sql (connection from PGTEST_*).
    /// </summary>
    public class ImplantsProviderTests
    {
        /// <summary>
        /// Reads the connection from PGTEST_HOST, PGTEST_USER and PGTEST_PASSWORD, and picks the
        /// state and user per test.
        /// </summary>
        private static ImplantsProvider Open(States state, string user)
        {
            string cs = string.Format("Host={0};Username={1};Password={2};Database=implants;",
                Environment.GetEnvironmentVariable("PGTEST_HOST"),
                Environment.GetEnvironmentVariable("PGTEST_USER"),
                Environment.GetEnvironmentVariable("PGTEST_PASSWORD"));
            var provider = new ImplantsProvider(DBAccessFabric.szTypeJetOnPostgreSql, cs);
            provider.SetState(state);
            provider.Username = user;
            return provider;
        }

        /// <summary>
        /// Each call gives a fresh domain-style user with no favourites, so tests and runs do not
        /// see each other's favourites.
        /// </summary>
        private static string NewUser()
        {
            return "TEST\\u" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Returns the inner text of every matching node, in document order.
        /// </summary>
        private static string[] Texts(string xml, string xpath)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        [Fact]
        public void ListsManufacturersProductlinesAndModelsInBothStates()
        {
            // eAll lists the whole seeded catalogue whatever the user.
            var all = Open(States.eAll, NewUser());
            Assert.Equal(new[] { "Alpha Dental", "Beta Implant Systems" }, Texts(all.GetAllManufacturers(), "/Manufacturers/Manufacturer/Name"));
            Assert.Equal(new[] { "Conical", "Straight", "Tapered" }, Texts(all.GetAllProductlines(), "/Productlines/Productline/Name"));
            Assert.Equal(7, Texts(all.GetAllModels(), "/Models/Model/ID").Length);
            Assert.Equal(new[] { "Conical", "Straight" }, Texts(all.GetProductlinesForManufacturer("Alpha Dental"), "//Productline/Name"));
            Assert.Equal(new[] { "TAP 4.5 x 10", "TAP 4.5 x 13" }, Texts(all.GetModelsForProdcutline("Tapered"), "//Model/Name"));

            // The seeded user has the product line "Tapered" as favourite.
            var favorites = Open(States.eFavorites, "DEMO\\dentist");
            // In eFavorites only the seeded favourite line shows, along with its manufacturer and
            // models.
            Assert.Equal(new[] { "Beta Implant Systems" }, Texts(favorites.GetAllManufacturers(), "//Manufacturer/Name"));
            Assert.Equal(new[] { "Tapered" }, Texts(favorites.GetAllProductlines(), "//Productline/Name"));
            Assert.Equal(new[] { "TAP 4.5 x 10", "TAP 4.5 x 13" }, Texts(favorites.GetAllModels(), "//Model/Name"));
            Assert.Equal(new[] { "TAP 4.5 x 13" }, Texts(favorites.GetModelsForProdcutline("Tapered"), "//Model/Name").Skip(1));
            Assert.Equal(new[] { "Tapered" }, Texts(favorites.GetProductlinesForManufacturer("Beta Implant Systems"), "//Productline/Name"));
            Assert.Empty(Texts(favorites.GetProductlinesForManufacturer("Alpha Dental"), "//Productline/Name"));
            // A user without favourites gets an empty list, not an error.
            Assert.Empty(Texts(Open(States.eFavorites, NewUser()).GetAllModels(), "//Model/Name"));
        }

        [Fact]
        public void TheFavouritesStateNeedsAUser()
        {
            // eFavorites needs a user for both reading and setting. With none, ArgumentException
            // is thrown.
            var provider = Open(States.eFavorites, null);
            Assert.Throws<ArgumentException>(() => provider.GetAllManufacturers());
            Assert.Throws<ArgumentException>(() => provider.SetFavoriteProductline(1, true, 1));
        }

        [Fact]
        public void GivesAModelByIdWithItsLocalPathAndAProductlineByNameOrId()
        {
            var provider = Open(States.eAll, NewUser());
            // One model element carries its local path, product line name and manufacturer short
            // name.
            string model = provider.GetModel(6);
            Assert.Equal(new[] { "BetaImplants\\tap_45_10.stl" }, Texts(model, "/Models/Model/LocalPath"));
            Assert.Equal(new[] { "Tapered" }, Texts(model, "/Models/Model/productline"));
            Assert.Equal(new[] { "BIS" }, Texts(model, "/Models/Model/manufacturerShortname"));
            // Looked up by the full "manufacturer - line" name.
            Assert.Equal(new[] { "2" }, Texts(provider.GetProductline("Alpha Dental - Straight"), "//Productline/ID"));
            Assert.Equal(new[] { "Tapered" }, Texts(provider.GetProductline(3), "//Productline/Name"));
        }

        [Fact]
        public void GivesDiametersAndLengths()
        {
            var provider = Open(States.eAll, NewUser());
            Assert.Equal(new[] { "3", "3.7" }, Texts(provider.GetDiameterCombinationsForProductline(1), "//DiameterCombinations/ApicalDiameter"));
            Assert.Equal(new[] { "10", "12" }, Texts(provider.GetLengthsForProductline(1), "//Length/Length"));
            Assert.Equal(new[] { "10", "12" }, Texts(provider.GetLengthsForDiametersInProductline(1, 3.7, 4.3), "//Length/Length"));
            // The overload without an argument uses CurrentProductlineID and throws while that is
            // unset; with it set to 2, the answer is 11.5.
            Assert.Throws<ImplantsException>(() => provider.GetLengthsForProductline());
            provider.CurrentProductlineID = 2;
            Assert.Equal(new[] { "11.5" }, Texts(provider.GetLengthsForProductline(), "//Length/Length"));

            // In the favourites state only favourite product lines answer.
            var favorites = Open(States.eFavorites, "DEMO\\dentist");
            // A non-favourite line gives null for diameters but an empty list for lengths.
            Assert.Null(favorites.GetDiameterCombinationsForProductline(1));
            Assert.Equal(new[] { "4.5" }, Texts(favorites.GetDiameterCombinationsForProductline(3), "//DiameterCombinations/OcclusalDiameter"));
            Assert.Equal(new[] { "10", "13" }, Texts(favorites.GetLengthsForProductline(3), "//Length/Length"));
            Assert.Empty(Texts(favorites.GetLengthsForDiametersInProductline(1, 3.7, 4.3), "//Length/Length"));
        }

        [Fact]
        public void SetsAndClearsFavouriteManufacturersAndProductlines()
        {
            string user = NewUser();
            var provider = Open(States.eFavorites, user);

            // The last argument is the favourite's order.
            provider.SetFavoriteProductline(2, true, 1);
            Assert.Equal(new[] { "Straight" }, Texts(provider.GetAllProductlines(), "//Productline/Name"));
            // Making manufacturer 2 a favourite adds its line "Tapered". The order is not fixed,
            // so it is sorted before comparing.
            provider.SetFavoriteManufacturer(2, true);
            Assert.Equal(new[] { "Straight", "Tapered" }, Texts(provider.GetAllProductlines(), "//Productline/Name").OrderBy(s => s));
            Assert.Equal(2, Texts(provider.GetAllManufacturers(), "//Manufacturer/Name").Length);

            // Setting a favourite again only changes its order.
            provider.SetFavoriteProductline(2, true, 5);
            provider.SetFavoriteManufacturer(2, true);
            Assert.Equal(new[] { "Tapered", "Straight" }, Texts(provider.GetAllProductlines(), "//Productline/Name"));

            // Removing the manufacturer drops only its own lines; "Straight" stays because it was
            // made a favourite on its own.
            provider.SetFavoriteManufacturer(2, false);
            Assert.Equal(new[] { "Straight" }, Texts(provider.GetAllProductlines(), "//Productline/Name"));
            provider.SetFavoriteProductline(2, false, 0);
            Assert.Empty(Texts(provider.GetAllProductlines(), "//Productline/Name"));
            // Clearing for an unknown user does nothing.
            provider.SetFavoriteProductline(2, false, NewUser(), 0);
        }

        [Fact]
        public void GivesAbutmentProductlinesAngulationsModelsAndTheCompatibleOnes()
        {
            var provider = Open(States.eAll, NewUser());
            // Abutment lines and angulations come back as arrays, not XML.
            Assert.Equal(new[] { "AD - Angled Abutments", "AD - Straight Abutments" }, provider.GetAbutmentProductLines(1));
            Assert.Equal(new[] { 15.0, 25.0 }, provider.GetAbutmentAngulationList(1, "AD - Angled Abutments"));
            Assert.Equal(new[] { "SA 0 / 1 mm", "SA 0 / 2 mm" }, Texts(provider.GetAbutmentModels(1, "AD - Straight Abutments", 0), "/AbutmentModels/AbutmentModel/Name"));
            Assert.True(provider.IsAnyCompatibleAbutmentAvailable(1));
            Assert.False(provider.IsAnyCompatibleAbutmentAvailable(7));

            // The same abutment when the implant takes it; else one alike but for the diameter.
            Assert.Equal(new[] { "SA 0 / 1 mm" }, Texts(provider.GetCompatibleAbutmentModels(2, 1), "//AbutmentModel/Name"));
            Assert.Equal(new[] { "SA 0 / 1 mm wide" }, Texts(provider.GetCompatibleAbutmentModels(3, 1), "//AbutmentModel/Name"));
            // No compatible abutment, or an unknown one, gives an empty string, not an empty XML
            // document.
            Assert.Equal("", provider.GetCompatibleAbutmentModels(6, 1));
            Assert.Equal("", provider.GetCompatibleAbutmentModels(1, 99));
            // Needs the full line name with its prefix.
            Assert.Throws<ArgumentException>(() => provider.GetAbutmentAngulationList(1, "Angled Abutments"));
        }

        [Fact]
        public void GivesSleeveSystemsSleeveModelsWithPositionsAndChairsideCompatibility()
        {
            var provider = Open(States.eAll, NewUser());
            Assert.Equal(new[] { "BIS - Guide" }, provider.GetAllowedSleeveSystems(6));
            Assert.Equal(new[] { "BIS - Guide" }, provider.GetAllImplantSleeveSystems());
            Assert.Equal(new[] { "AD - Classic", "BIS - Guide" }, provider.GetAllSomeImplantSleeveSystems());
            Assert.True(provider.IsSomeImplantSleevesAvailable(6));
            Assert.False(provider.IsSomeImplantSleevesAvailable(3));
            Assert.True(provider.IsChairsideCompatible("BIS - Guide"));
            Assert.False(provider.IsChairsideCompatible("AD - Classic"));

            // Implant 6 (10 mm) takes sleeve 1 at the heights for its length and sleeve 2 at its
            // coupled height; the pilot sleeve 3 fits every implant.
            string positions;
            string models = provider.GetAllowedSleeveModels("BIS - Guide", 6, out positions);
            Assert.Equal(new[] { "1", "2", "3" }, Texts(models, "/SleeveModels/SleeveModel/ID"));
            Assert.Equal(new[] { "Beta Implant Systems" }, Texts(models, "//SleeveModel/ManufacturerName").Distinct());
            Assert.Equal(new[] { "1", "2", "4", "5" }, Texts(positions, "/Positions/Position/ID"));
            // Implant 0 gives only the pilot sleeve 3 and its position 5.
            Assert.Equal(new[] { "3" }, Texts(provider.GetAllowedSleeveModels("BIS - Guide", 0, out positions), "//SleeveModel/ID"));
            Assert.Equal(new[] { "5" }, Texts(positions, "//Position/ID"));
            Assert.Equal(new[] { "H2" }, Texts(provider.GetAllowedSleevePositions(7, 1), "//Position/NominalValue"));

            // Ordered by inner diameter: the pilot sleeve comes first.
            models = provider.GetAllSleeveModelsForSleeveSystem("BIS - Guide", out positions);
            Assert.Equal(new[] { "3", "1", "2" }, Texts(models, "//SleeveModel/ID"));
            Assert.Equal(new[] { "1", "3", "2", "4", "5" }, Texts(positions, "//Position/ID"));
        }

        [Fact]
        public void GivesAllReferenceBodiesWithTheirMarkers()
        {
            string xml = Open(States.eAll, NewUser()).GetAllReferenceBodies();
            Assert.Equal(new[] { "Reference body A", "Reference body B" }, Texts(xml, "/ReferenceBodyModels/ReferenceBodyModel/Name"));
            Assert.Equal(3, Texts(xml, "/ReferenceBodyModels/ReferenceBodyModel[ID='1']/MarkerPositions/MarkerPosition").Length);
            Assert.Equal(new[] { "0", "10.5", "0" }, Texts(xml, "//ReferenceBodyModel[ID='1']//MarkerPosition/Position/X"));
            Assert.Equal(new[] { "-3" }, Texts(xml, "//ReferenceBodyModel[ID='1']//MarkerPosition[ID='3']/Position/Z"));
            Assert.Equal(new[] { "1.5" }, Texts(xml, "//ReferenceBodyModel[ID='2']//MarkerPosition/Position/Z").Where(z => z != "0"));
            // The reference body ID of the markers is left out of the XML.
            Assert.Empty(Texts(xml, "//RefBodyID"));
        }

        [Fact]
        public void AnUnknownDatabaseTypeIsRefused()
        {
            // Only known database type strings are accepted.
            Assert.Throws<ArgumentException>(() => new ImplantsProvider("Access", "Data Source=x.mdb;"));
        }
    }
}
