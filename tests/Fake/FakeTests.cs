/*
 * Exercises the fake services used by the add-in's tests. The option repository hands out copies
 * until a save, and the factory names sample family files that ship under Fake/Resources. The
 * progress fake reports 100 steps in three named phases and stops when its token is cancelled. The
 * progress tests rely on RecordingProgress, which keeps a running total, records each task name
 * with that total, and can cancel at a chosen total.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Belnedex.Revit.Infrastructure.Common.Fake;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.Fake
{
    public class FakeTests
    {
        [Fact]
        public void OptionRepository_FindReturnsCopyUntilSave()
        {
            var repository = new FakeOptionRepository();
            var option = repository.Find();
            var original = option.RugFamilyDirectoryPath;

            option.RugFamilyDirectoryPath = "changed";
            // Changing the returned object must not reach the stored option; only Save makes the
            // change visible to the next Find.
            Assert.Equal(original, repository.Find().RugFamilyDirectoryPath);

            repository.Save(option);
            Assert.Equal("changed", repository.Find().RugFamilyDirectoryPath);
        }

        [Fact]
        public void Factories_NameShippedSampleFamilyFiles()
        {
            var files = FakeFactories.CreateFakeResourceFileDto();
            // Files are looked up next to the test binaries, so the samples have to be copied into
            // the build output.
            var source = Path.Combine(AppContext.BaseDirectory, "Fake", "Resources");

            Assert.All(new[] { files.AcOutdoorFamily, files.AcIndoorFamily, files.VFanFamily },
                name => Assert.True(File.Exists(Path.Combine(source, name)), name));
        }

        [Fact]
        public async Task ProgressTask_Reports100StepsUnderThreeTaskNames()
        {
            var progress = new RecordingProgress();

            await new ProgresTaskServiceFake().ExecuteAsync(null, progress, CancellationToken.None);

            Assert.Equal(100, progress.Total);
            // Each name is prefixed with the total reported before it was set, so the phases begin
            // at 0, 30 and 60 of the 100 steps.
            Assert.Equal(new[] { "0:パラメータ取り込み", "30:ファミリのロード", "60:ファミリのプロット" }, progress.TaskNames);
        }

        [Fact]
        public async Task ProgressTask_StopsOnCancellation()
        {
            using var cancellation = new CancellationTokenSource();
            var progress = new RecordingProgress(cancellation, cancelAt: 3);

            await Assert.ThrowsAsync<OperationCanceledException>(
                () => new ProgresTaskServiceFake().ExecuteAsync(null, progress, cancellation.Token));
            // A total of exactly 3 shows that no further step was reported after the cancel.
            Assert.Equal(3, progress.Total);
        }
    }
}
