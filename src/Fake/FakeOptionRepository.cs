/*
 * Keeps option settings in memory, starting from default installation offsets and paths under the
 * current directory.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;
using System;
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Fake
{
    public class FakeOptionRepository : IOptionEntityRepository
    {
        private OptionEntity _option;

        public FakeOptionRepository()
        {
            _option = new OptionEntity(InstallationOffsetCollection.CreateDefault())
            {
                UnitFilePath = Path.Combine(Environment.CurrentDirectory, "Fake", "Resources", "FakeUnitFile.txt"),
                RugFamilyDirectoryPath = Path.Combine(Environment.CurrentDirectory, "Resources"),
            };
        }
        public OptionEntity Find()
        {
            // Hands out a clone, so a caller's edits stay out of the stored option until Save.
            return _option.Clone();
        }

        public void Save(OptionEntity option)
        {
            // Stores the passed object itself, so later edits to it show up in the next Find.
            _option = option;
        }
    }
}
