/*
 * Checks three family-file lookups. The key repository maps a catalog GUID and group key to a
 * family name and otherwise falls back to a generic name chosen by category code, giving an empty
 * string when no fallback applies. The generic repository turns names into .rfa paths under the
 * option's Generic folder. The dummy repository copies a sample family from the source resources
 * into the output folder only when it is first looked up.
 */
using System;
using System.IO;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Infrastructure.Common.Repositories;
using Xunit;

namespace Belnedex.Revit.Infrastructure.Common.Tests.Repositories
{
    public class FamilyFileRepositoryTests
    {
        [Fact]
        public void FamilyFileKey_MappedName_ThenGenericFallbackByCategoryCode()
        {
            var repository = new FamilyFileKeyRepository();
            var catalog = Guid.Parse("11111111-1111-1111-1111-111111111111");

            Assert.Equal("ダイキン室外機RZRP", repository.Find(catalog, "空調室外機", 101000000));
            // Family名が空の行は登録されない
            Assert.Equal("汎用室内機", repository.Find(catalog, "空調室内機", 102000000));
            // A fresh random GUID has no mapping, so the name comes from the category code alone.
            Assert.Equal("汎用室外機", repository.Find(Guid.NewGuid(), "空調室外機", 101000000));
            Assert.Equal("汎用送風機", repository.Find(Guid.NewGuid(), "送風機", 201000000));
            // The same group key with a code that has no fallback yields an empty string, not
            // null.
            Assert.Equal("", repository.Find(Guid.NewGuid(), "空調室外機", 103000000));
            Assert.Equal("", repository.Find(Guid.NewGuid(), "その他", 300000000));
        }

        [Fact]
        public void RugGeneric_FindsGenericFilesUnderOptionFolder()
        {
            var directory = Path.Combine(Path.GetTempPath(), "rug");
            var repository = new RugGenericFamilyFileRepository(
                new OptionEntity(InstallationOffsetCollection.CreateDefault()) { RugFamilyDirectoryPath = directory });

            Assert.Equal(5, repository.FindAll().Count);
            // Paths are built from the option folder, then Generic, then the name with .rfa
            // appended.
            Assert.Equal(Path.Combine(directory, "Generic", "汎用送風機.rfa"), repository.Find("汎用送風機").FileInfo.FullName);
            // サンプル（Dummy）の行は含まれない
            Assert.Null(repository.Find("サンプル送風機"));
            Assert.Null(repository.Find("unknown"));
        }

        [Fact]
        public void Dummy_CopiesMissingSampleIntoOutput()
        {
            var directories = new ResourceDirectoryDto(
                Path.Combine(AppContext.BaseDirectory, "Fake", "Resources"), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var downloader = new LocalFileDownloader(
                new DirectoryInfo(Path.Combine(directories.Source, "DummyFamily")), new DirectoryInfo(Path.Combine(directories.Output.FullName, "DummyFamily")));
            var repository = new DummyFamilyFileRepository("2022", directories, downloader);
            // The output path adds the version folder and a "Revit 2022 " prefix, and the file is
            // named after the generic family rather than the sample name used for lookup.
            var expected = Path.Combine(directories.Output.FullName, "DummyFamily", "2022", "Revit 2022 汎用室外機.rfa");

            Assert.Equal(3, repository.FindAll().Count);
            // Nothing is copied up front; the file exists only after Find has run.
            Assert.False(File.Exists(expected));
            var found = repository.Find("サンプル室外機");
            Assert.Equal(expected, found.FileInfo.FullName);
            Assert.True(File.Exists(expected));
            // Lookup is by sample name, so the generic name the file is saved under does not work
            // as a key.
            Assert.Null(repository.Find("汎用室外機"));
        }
    }
}
