/*
 * Builds fixed resource settings for running without the real setup. These are directories
 * relative to the current working directory, plus the names of a parameter list and three dummy
 * family files under DummyFamily\2022.
 */
using System;
using System.IO;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.ValueObjects;
using Belnedex.Revit.Infrastructure.Common.CSV;
using Belnedex.Revit.Infrastructure.Common.Repositories;

namespace Belnedex.Revit.Infrastructure.Common.Fake
{
    public static class FakeFactories
    {
        private static readonly string _parameterListName = "ParameterList.dat";
        private static readonly string _dummyFamilyDirectory = Path.Combine("DummyFamily", "2022");
        private static readonly string _dummyAcOutdoorFamily = Path.Combine(_dummyFamilyDirectory, @"Revit 2022 汎用室外機.rfa");
        private static readonly string _dummyAcIndoorFamily = Path.Combine(_dummyFamilyDirectory, @"Revit 2022 汎用室内機.rfa");
        private static readonly string _dummyVFanFamily = Path.Combine(_dummyFamilyDirectory, @"Revit 2022 汎用送風機.rfa");
        /// <summary>
        /// 今のフォルダ設定はDebu時に設置ファイルを全部Debug配下に落とすため
        /// </summary>
        /// <returns></returns>
        public static ResourceDirectoryDto CreateFakeResourceDirectoryDto()
        {
            // Both paths hang off Environment.CurrentDirectory, so they move with the process's
            // working directory. Fake\Resources serves as the source and Output as the target.
            var sourcePath = Path.Combine(Environment.CurrentDirectory, "Fake", "Resources");
            var outputPath = Path.Combine(Environment.CurrentDirectory, "Output");
            return new ResourceDirectoryDto(sourcePath, outputPath);
        }
        public static ResourceFileDto CreateFakeResourceFileDto()
        {
            // The constructor is positional, taking the parameter list, then the outdoor, indoor
            // and fan family paths. Swapping arguments would swap which file each slot refers to.
            return new ResourceFileDto(_parameterListName, _dummyAcOutdoorFamily, _dummyAcIndoorFamily, _dummyVFanFamily);
        }
    }
}
