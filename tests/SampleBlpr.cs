/*
 * Writes a small .blpr JSON sample to a temporary file and loads it into a BlprQueryContainer for
 * tests. The sample holds two makers and four equipment groups; three carry a category code,
 * catalog GUID and one spec with instances, and the last has a null code, an empty catalog and no
 * specs. The first spec also sets the cooling parameter both on the spec and on its instance with
 * different values, so tests can tell which level wins.
 */
using System.IO;
using Belnedex.Revit.Infrastructure.Common.BlprModels;

namespace Belnedex.Revit.Infrastructure.Common.Tests
{
    /// <summary>
    /// テスト用の小さな.blprを書き出す
    /// </summary>
    internal static class SampleBlpr
    {
        /// <summary>
        /// Built-in key of the mark parameter on the first spec.
        /// </summary>
        public const string Mark = "ALL_MODEL_MARK";
        /// <summary>
        /// GUID of the cooling parameter, present on the first spec and again on its instance.
        /// </summary>
        public const string CoolingGuid = "0b7b1b8e-4a0e-4c57-9d53-2f7f0c1c0a01";
        /// <summary>
        /// GUID of the installation-type parameter, set on three of the four instances.
        /// </summary>
        public const string InstallationTypeGuid = "eabe4cc2-983c-4c0f-89b4-bf5318532c38";

        /// <summary>
        /// Edge cases: the second indoor instance has a null space UID and no parameters, and its
        /// level L2 is used by no other instance.
        /// </summary>
        private const string Json = """
        {
          "Equipment": {
            "Makers": [ { "MakerId": "M1", "Name": "ダイキン工業" }, { "MakerId": "M2", "Name": "荏原製作所" } ],
            "Groups": [
              { "MakerId": "M1", "Name": "RZRP", "CategoryCode": 101000000, "CatalogUid": "11111111-1111-1111-1111-111111111111", "GroupKey": "空調室外機",
                "Specs": [ { "Name": "RZRP160", "GUID": "S1",
                  "Parameters": [ { "Name": "記号", "BIPKey": "ALL_MODEL_MARK", "Value": "ACP-1" },
                                  { "Name": "冷房能力", "GUID": "0b7b1b8e-4a0e-4c57-9d53-2f7f0c1c0a01", "Value": "14.0" } ],
                  "Instances": [ { "GUID": "a0000000-0000-0000-0000-000000000001", "MachineNumber": "ACP-1-1", "Name": "室外機1", "InstallationSpaceUid": "SP1", "InstallationLevelUid": "L1",
                    "Parameters": [ { "Name": "据付方式", "GUID": "eabe4cc2-983c-4c0f-89b4-bf5318532c38", "Value": "床置" },
                                    { "Name": "冷房能力", "GUID": "0b7b1b8e-4a0e-4c57-9d53-2f7f0c1c0a01", "Value": "99" } ] } ] } ] },
              { "MakerId": "M1", "Name": "FXYC", "CategoryCode": 102000000, "CatalogUid": "22222222-2222-2222-2222-222222222222", "GroupKey": "空調室内機",
                "Specs": [ { "Name": "FXYC56", "GUID": "S2", "Parameters": [],
                  "Instances": [ { "GUID": "a0000000-0000-0000-0000-000000000002", "MachineNumber": "AC-1-1", "Name": "室内機1", "InstallationSpaceUid": "SP2", "InstallationLevelUid": "L1",
                                   "Parameters": [ { "Name": "据付方式", "GUID": "eabe4cc2-983c-4c0f-89b4-bf5318532c38", "Value": "天井埋込" } ] },
                                 { "GUID": "a0000000-0000-0000-0000-000000000003", "MachineNumber": "AC-1-2", "Name": "室内機2", "InstallationSpaceUid": null, "InstallationLevelUid": "L2", "Parameters": [] } ] } ] },
              { "MakerId": "M2", "Name": "FAN", "CategoryCode": 201000000, "CatalogUid": "33333333-3333-3333-3333-333333333333", "GroupKey": "送風機",
                "Specs": [ { "Name": "FAN-1", "GUID": "S3", "Parameters": [],
                  "Instances": [ { "GUID": "a0000000-0000-0000-0000-000000000004", "MachineNumber": "F-1", "Name": "送風機1", "InstallationSpaceUid": "SP1", "InstallationLevelUid": "L1",
                                   "Parameters": [ { "Name": "据付方式", "GUID": "eabe4cc2-983c-4c0f-89b4-bf5318532c38", "Value": "屋上" } ] } ] } ] },
              { "MakerId": "M2", "Name": "NOCAT", "CategoryCode": null, "CatalogUid": "", "GroupKey": "その他", "Specs": [] }
            ]
          },
          "Spaces": [ { "GUID": "SP1" }, { "GUID": "SP2" } ]
        }
        """;

        /// <summary>
        /// 一時フォルダに書き出したファイル
        /// </summary>
        public static FileInfo Write(string extension = ".blpr", string text = Json)
        {
            // A random name per call keeps files from clashing, and the extension and text can be
            // overridden to feed other inputs.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            File.WriteAllText(path, text);
            return new FileInfo(path);
        }

        /// <summary>
        /// サンプルを読み込んだクエリコンテナ
        /// </summary>
        public static BlprQueryContainer Load()
        {
            var container = new BlprQueryContainer();
            // The written file is handed over through SetFilePath, the container's only setup
            // before it is returned.
            container.SetFilePath(Write());
            return container;
        }
    }
}
