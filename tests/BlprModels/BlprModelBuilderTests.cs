/*
 * Checks that the builder reads the sample export into the model, and that it rejects a wrong
 * extension, non-JSON text or a missing path.
 */
using System;
using System.Linq;
using Belnedex.Revit.Infrastructure.Common.BlprModels;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.BlprModels
{
    public class BlprModelBuilderTests
    {
        [Fact]
        public void Build_ReadsExportIntoModel()
        {
            var root = new BlprModelBuilder().SetJsonPath(SampleBlpr.Write()).Build();

            Assert.Equal(new[] { "ダイキン工業", "荏原製作所" }, root.Equipment.Makers.Select(x => x.Name));
            Assert.Equal(4, root.Equipment.Groups.Count);
            Assert.Equal(101000000, root.Equipment.Groups[0].CategoryCode);
            // A group without a category code keeps a null CategoryCode rather than 0.
            Assert.Null(root.Equipment.Groups[3].CategoryCode);
            Assert.Equal("床置", root.Equipment.Groups[0].Specs[0].Instances[0].Parameters[0].Value);
            Assert.Equal(new[] { "SP1", "SP2" }, root.Spaces.Select(x => x.GUID));
        }

        [Fact]
        public void Build_RejectsWrongExtensionTextAndMissingFile()
        {
            // SetJsonPath itself throws on a non-.blpr extension, before Build is called.
            Assert.Throws<FormatException>(() => new BlprModelBuilder().SetJsonPath(SampleBlpr.Write(".json")));
            Assert.Throws<FormatException>(() => new BlprModelBuilder().SetJsonPath(SampleBlpr.Write(text: "not json")).Build());
            // Build without a path throws ArgumentNullException, not FormatException, so Program's
            // catch does not cover it.
            Assert.Throws<ArgumentNullException>(() => new BlprModelBuilder().Build());
        }
    }
}
