/*
 * Loads a .blpr file's JSON text into a Root model. SetJsonPath checks the file's extension and
 * stores the file, returning the builder so that Build can be chained after it. Build must come
 * second: it reads the whole file and turns any deserialization failure into a FormatException.
 */
using System;
using System.IO;
using Belnedex.Revit.FromBloop.Model;
using System.Text.Json;

namespace Belnedex.Revit.Infrastructure.Common.BlprModels
{
    /// <summary>
    /// BloopのJsonデータ読み込みモデル
    /// </summary>
    public class BlprModelBuilder
    {
        private static readonly string _blprFileExtension = ".blpr";
        private static readonly string _jsonFileExtension = ".json";

        private FileInfo _file;

        /// <summary>
        /// 読み込むファイルを設定します
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public BlprModelBuilder SetJsonPath(FileInfo file)
        {
            // The comparison is exact and case-sensitive, so a file ending in .BLPR or .json is
            // rejected.
            if (file.Extension != _blprFileExtension)
            {
                throw new FormatException("ファイルの拡張子が不正です。");
            }
            _file = file;
            return this;
        }

        public Root Build()
        {
            if (_file is null)
            {
                throw new ArgumentNullException("ファイルパスが設定されていません。");
            }
            // Read errors, such as a missing file, are not caught here and reach the caller
            // unchanged; only the deserialize step below is wrapped.
            var json = File.ReadAllText(_file.FullName);
            try
            {
                return JsonSerializer.Deserialize<Root>(json);
            }
            catch
            {
                throw new FormatException("ファイル形式が異なります。");
            }
        }
    }
}
