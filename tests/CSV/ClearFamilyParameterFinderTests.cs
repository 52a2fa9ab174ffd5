/*
 * Checks that the clear-parameter finder reads its CSV in row order with names, built-in keys,
 * GUIDs and units.
 */
using System.Linq;
using Belnedex.Revit.Domain.ValueObjects;
using Belnedex.Revit.Infrastructure.Common.CSV;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.CSV
{
    public class ClearFamilyParameterFinderTests
    {
        [Fact]
        public void FindAll_ReadsShippedCsvWithKeys()
        {
            var parameters = new ClearFamilyParameterFinder().FindAll().ToList();

            Assert.Equal(new[] { "記号", "説明", "冷房能力_定格", "据付方式" }, parameters.Select(x => x.Name));
            Assert.Equal(new BIPKey("ALL_MODEL_MARK"), parameters[0].BIPKey);
            // A row with no built-in key gets BIPKey.Default but still carries its
            // shared-parameter GUID.
            Assert.Equal(BIPKey.Default, parameters[3].BIPKey);
            Assert.Equal("eabe4cc2-983c-4c0f-89b4-bf5318532c38", parameters[3].GUID);
            Assert.Equal("kW", parameters[2].Unit);
        }
    }
}
