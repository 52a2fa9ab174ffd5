/*
 * Checks that the parameter finder returns the flagged parameters for a known category code in a
 * fixed order, each with a key, GUID or unit, and returns nothing for an unknown code.
 */
using System.Linq;
using Belnedex.Revit.Domain.ValueObjects;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.ClosedXML
{
    public class AddFamilyParameterFinderTests
    {
        [Fact]
        public void FindByCategoryCode_GivesFlaggedParameters_AndNoneForUnknownCode()
        {
            var finder = new AddFamilyParameterFinder();

            var parameters = finder.FindByCategoryCode(201000000).ToList();
            Assert.Equal(new[] { "記号", "番手", "設計風量", "電動機出力" }, parameters.Select(x => x.Name));
            // The first parameter is identified by a built-in key, while the second has the
            // default key and relies on a non-empty GUID instead.
            Assert.Equal(new BIPKey("ALL_MODEL_MARK"), parameters[0].BIPKey);
            Assert.Equal(BIPKey.Default, parameters[1].BIPKey);
            Assert.NotEmpty(parameters[1].GUID);
            Assert.Equal("kW", parameters[3].Unit);

            var indoor = finder.FindByCategoryCode(102000000).ToList();
            // For the second code only the last entry is pinned, by the same installation-type
            // GUID that the sample file uses.
            Assert.Equal("eabe4cc2-983c-4c0f-89b4-bf5318532c38", indoor.Last().GUID);

            Assert.Empty(finder.FindByCategoryCode(999));
        }
    }
}
