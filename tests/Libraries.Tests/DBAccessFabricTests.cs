using System;
using norvalin.Utilities.DBAccess;
using Xunit;

namespace Libraries.Tests
{
    public class DBAccessFabricTests
    {
        [Fact]
        public void UnknownTypeIsRefused()
        {
            // Each factory method throws ArgumentException for these type names, including null.
            Assert.Throws<ArgumentException>(() => DBAccessFabric.GetConnectionObject("oledb"));
            Assert.Throws<ArgumentException>(() => DBAccessFabric.GetCommandObject(null, null));
            Assert.Throws<ArgumentException>(() => DBAccessFabric.GetDataAdapterObject("Odbc", null, "SELECT 1"));
        }
    }
}
