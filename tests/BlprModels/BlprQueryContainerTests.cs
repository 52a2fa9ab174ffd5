/*
 * Checks the query container against the sample export: family file keys, id mapping rules, detect
 * symbols, plot instances per space, and equipment instance order.
 */
using System.Linq;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.BlprModels
{
    public class BlprQueryContainerTests
    {
        [Fact]
        public void FamilyFiles_OnePerGroupWithCatalogGuid_KeyedWithCategorySuffix()
        {
            var files = SampleBlpr.Load().FamilyFileQuery.GetAllFamilyFiles().ToList();

            // Four groups yield three files because only groups with a catalog GUID get one. The
            // fan code 201000000 is not an air-conditioning code, so its key has no suffix.
            Assert.Equal(new[] { "ダイキン工業_RZRP_室外機", "ダイキン工業_FXYC_室内機", "荏原製作所_FAN" }, files.Select(x => x.Key));
            Assert.Equal("22222222-2222-2222-2222-222222222222", files[1].CatalogUid.ToString());
            Assert.Equal("空調室内機", files[1].GroupKey);
            Assert.Equal(201000000, files[2].CategoryCode);
        }

        [Fact]
        public void Mapping_IgnoresBlankKeyAndZeroId_AndIsClearedByNewFile()
        {
            var container = SampleBlpr.Load();
            // A second mapping for the same key replaces the first, so A reads 7. A whitespace key
            // and a zero id are not stored.
            container.AddMapping("A", 5);
            container.AddMapping("A", 7);
            container.AddMapping(" ", 3);
            container.AddMapping("B", 0);

            Assert.Equal(7, container.GetRevitId("A"));
            Assert.Equal(0, container.GetRevitId(" "));
            Assert.Equal(0, container.GetRevitId("B"));

            // Loading a file clears earlier mappings.
            container.SetFilePath(SampleBlpr.Write());
            Assert.Equal(0, container.GetRevitId("A"));
        }

        [Fact]
        public void DetectSymbols_OnePerSpec_WithMappedFamilyIdAndMergedParameters()
        {
            var container = SampleBlpr.Load();
            var query = container.DetectSymbolQuery;
            // 生成後の登録も列挙時に反映される
            container.AddMapping("ダイキン工業_RZRP_室外機", 101);

            var symbols = query.GetAllDetectSymbols().ToList();

            Assert.Equal(new[] { "S1", "S2", "S3" }, symbols.Select(x => x.SpecUid));
            // Only the first spec's group was mapped. The other specs report 0 for unregistered.
            Assert.Equal(new long[] { 101, 0, 0 }, symbols.Select(x => x.FamilyId));
            Assert.Equal("RZRP160", symbols[0].SymbolSelector.SymbolName);
            var parameters = symbols[0].Parameters.ToList();
            // The merged list has one entry per name. 冷房能力 appears once even though both the spec
            // and the instance carry it.
            Assert.Equal(new[] { "記号", "冷房能力", "据付方式" }, parameters.Select(x => x.Name));
            Assert.Equal(new BIPKey(SampleBlpr.Mark), parameters[0].BIPKey);
            // 仕様の値がインスタンスの値より優先される
            Assert.Equal("14.0", parameters[1].Value);
            // An empty key in the model becomes BIPKey.Default.
            Assert.Equal(BIPKey.Default, parameters[2].BIPKey);
        }

        [Fact]
        public void PlotInstances_OfSpaceAndUnplaced()
        {
            var container = SampleBlpr.Load();
            // Plot instances are mapped by spec UID, not by family key, so S1 gives the symbol id
            // 11.
            container.AddMapping("S1", 11);
            var query = container.PlotInstancesQuery;

            var sp1 = query.GetPlotInstances("SP1").ToList();
            Assert.Equal(new[] { "空調室外機", "送風機" }, sp1.Select(x => x.GroupKey));
            Assert.Equal(11, sp1[0].RevitElementId);
            Assert.Equal(InstallationType.床置, sp1[0].InstallationType);
            // インスタンスのパラメータの後に仕様のパラメータが全体追加として続く
            Assert.Equal(new[] { "床置", "99", "ACP-1", "14.0" }, sp1[0].Parameters.Select(x => x.Value));
            Assert.Equal(AddMode.All, sp1[0].Parameters.Last().AddTarget);

            // A null space UID is treated like an empty one and returns the single unplaced
            // instance. An unknown UID returns an empty collection.
            var unplaced = Assert.Single(query.GetPlotInstances(null));
            Assert.Equal("L2", unplaced.InstallationLevelUid);
            Assert.Empty(query.GetPlotInstances("unknown"));
        }

        [Fact]
        public void EqInstances_PlacedBySpaceThenUnplaced_WithInstallationType()
        {
            var instances = SampleBlpr.Load().EqInstanceQuery.GetAll().ToList();

            // Instances placed in spaces come first, in space order, and unplaced ones follow. An
            // instance without an installation-type value gets 指定なし.
            Assert.Equal(new[] { "ACP-1-1", "F-1", "AC-1-1", "AC-1-2" }, instances.Select(x => x.MachineNumber));
            Assert.Equal(new[] { InstallationType.床置, InstallationType.指定なし, InstallationType.天井埋込, InstallationType.指定なし },
                instances.Select(x => x.InstallationType));
            Assert.Equal("ダイキン工業_RZRP", instances[0].FamilyKey);
            // An unplaced instance has an empty SpaceUid, not null.
            Assert.Equal("", instances[3].SpaceUid);
        }
    }
}
