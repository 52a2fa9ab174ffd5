/*
 * Runs the library against one model file given as the first argument and logs what each step
 * finds. It builds the model, loads the same file into the query container, and for each family
 * file logs its resolved family file and added parameters while registering an id. It then lists
 * detect symbols, plot instances per space plus the unplaced ones, and equipment instances. Ids
 * must be registered before the symbol query is enumerated, since that query reads the container's
 * mappings. Last, it runs the progress task service and logs the total. It returns 0 on success
 * and 1 when the file is missing or unreadable.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Belnedex.Revit.Infrastructure.Common.BlprModels;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;
using Belnedex.Revit.Infrastructure.Common.CSV;
using Belnedex.Revit.Infrastructure.Common.Fake;
using Belnedex.Revit.Infrastructure.Common.Logging;
using Belnedex.Revit.Infrastructure.Common.Repositories;
using Microsoft.Extensions.Logging;

namespace Belnedex.Revit.Infrastructure.Common.Example
{
    /// <summary>
    /// アドインの代わりにライブラリを呼び出す例
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var file = new FileInfo(args.FirstOrDefault() ?? string.Empty);
            // A path that does not exist ends the run with exit code 1 before the working
            // directory or logging is set up.
            if (!file.Exists)
            {
                Console.Error.WriteLine($"error: file not found: {file}");
                return 1;
            }
            // The fakes resolve their folders from the working directory, and the resources lie
            // beside the assembly.
            Environment.CurrentDirectory = AppContext.BaseDirectory;

            using var loggerFactory = LoggerFactory.Create(builder => builder
                .AddProvider(new ConsoleLoggerProvider()).AddProvider(new FileLoggerProvider()));
            var logger = loggerFactory.CreateLogger("Example");

            var container = new BlprQueryContainer();
            FromBloop.Model.Root root;
            try
            {
                // A FormatException from either building the model or loading the container
                // reports the file and exits with 1. Other exceptions are not caught here.
                root = new BlprModelBuilder().SetJsonPath(file).Build();
                container.SetFilePath(file);
            }
            catch (FormatException e)
            {
                Console.Error.WriteLine($"error: {file}: {e.Message}");
                return 1;
            }

            var keyRepository = new FamilyFileKeyRepository();
            var rugRepository = new RugGenericFamilyFileRepository(new FakeOptionRepository().Find());
            var directories = FakeFactories.CreateFakeResourceDirectoryDto();
            var downloader = new LocalFileDownloader(
                new DirectoryInfo(Path.Combine(directories.Source, "DummyFamily")), new DirectoryInfo(Path.Combine(directories.Output.FullName, "DummyFamily")));
            var dummyRepository = new DummyFamilyFileRepository("2022", directories, downloader);
            var addFinder = new AddFamilyParameterFinder();
            // Ids start at 1 because the container treats 0 as unregistered and does not store it,
            // so starting at 0 would leave the first family unmapped.
            long familyId = 1;
            foreach (var familyFile in container.FamilyFileQuery.GetAllFamilyFiles())
            {
                var name = keyRepository.Find(familyFile.CatalogUid, familyFile.GroupKey, familyFile.CategoryCode);
                // A family found by the generic family repository wins, and the dummy repository
                // is only tried when that returns null. A null from both is logged as (none).
                var info = rugRepository.Find(name) ?? dummyRepository.Find(name);
                logger.LogInformation("family {Key}: {Name} -> {File}", familyFile.Key, name, info?.FileInfo.FullName ?? "(none)");
                container.AddMapping(familyFile.Key, familyId++);
                logger.LogInformation("  add parameters: {Names}", string.Join(", ", addFinder.FindByCategoryCode(familyFile.CategoryCode).Select(x => x.Name)));
            }
            logger.LogInformation("clear parameters: {Names}", string.Join(", ", new ClearFamilyParameterFinder().FindAll().Select(x => x.Name)));

            foreach (var symbol in container.DetectSymbolQuery.GetAllDetectSymbols())
            {
                logger.LogInformation("symbol {Name}: family id {Id}, {Count} parameters", symbol.SymbolSelector.SymbolName, symbol.FamilyId, symbol.Parameters.Count());
            }
            // An empty UID is appended after every space, so the last pass lists the instances
            // with no space, logged as (unplaced).
            foreach (var spaceUid in root.Spaces.Select(x => x.GUID).Append(string.Empty))
            {
                var instances = container.PlotInstancesQuery.GetPlotInstances(spaceUid);
                logger.LogInformation("plot in {Space}: {Groups}", spaceUid == string.Empty ? "(unplaced)" : spaceUid, string.Join(", ", instances.Select(x => $"{x.GroupKey} {x.InstallationType}")));
            }
            foreach (var instance in container.EqInstanceQuery.GetAll())
            {
                logger.LogInformation("instance {Number} {Name}: {Type}, space {Space}, floor {Floor}", instance.MachineNumber, instance.Name, instance.InstallationType, instance.SpaceUid, instance.FloorUid);
            }

            var progress = new ConsoleTaskProgress(logger);
            // Blocks until the task finishes, so progress.Total afterwards holds the sum of every
            // reported value.
            new ProgresTaskServiceFake().ExecuteAsync(null, progress, CancellationToken.None).Wait();
            logger.LogInformation("progress done: {Total}", progress.Total);
            return 0;
        }
    }
}
