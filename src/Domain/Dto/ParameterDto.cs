/*
 * Holds one parameter as strings plus a built-in key and add target. It can be built empty, copied
 * from another instance, or read from a model parameter's JSON, where every missing or non-string
 * field becomes an empty string.
 */
using System.Text.Json;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// パラメータのDto
    /// </summary>
    public class ParameterDto
    {
        public ParameterDto()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        public ParameterDto(ParameterDto source)
        {
            // Copies every property, including AddTarget, which FromJson leaves at None. The
            // BIPKey record instance is shared with the source.
            Name = source.Name;
            BIPKey = source.BIPKey;
            GUID = source.GUID;
            Type = source.Type;
            Unit = source.Unit;
            Value = source.Value;
            AddTarget = source.AddTarget;
        }

        /// <summary>
        /// パラメータ名
        /// </summary>
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// ビルトインパラメータのキー
        /// </summary>
        public BIPKey BIPKey { get; set; } = BIPKey.Default;
        /// <summary>
        /// 共有パラメータのGUID
        /// </summary>
        public string GUID { get; set; } = string.Empty;
        /// <summary>
        /// 型
        /// </summary>
        public string Type { get; set; } = string.Empty;
        /// <summary>
        /// 単位
        /// </summary>
        public string Unit { get; set; } = string.Empty;
        /// <summary>
        /// 値
        /// </summary>
        public string Value { get; set; } = string.Empty;
        /// <summary>
        /// 追加先
        /// </summary>
        public AddMode AddTarget { get; set; }

        /// <summary>
        /// モデルのパラメータのJsonから作ります。BIPKeyが空のときはBIPKey.Defaultになります。
        /// </summary>
        public static ParameterDto FromJson(string json)
        {
            // Parse throws on malformed JSON, and the document is disposed after the values have
            // been read out as strings.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            // Only string-valued properties are taken. A missing property, null, or number yields
            // an empty string, so {"Value": 14} gives Value "".
            string Text(string name) =>
                root.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : string.Empty;

            var bipKeyText = Text(nameof(BIPKey));
            return new ParameterDto()
            {
                Name = Text(nameof(Name)),
                BIPKey = string.IsNullOrWhiteSpace(bipKeyText) ? BIPKey.Default : new BIPKey(bipKeyText),
                GUID = Text(nameof(GUID)),
                Type = Text(nameof(Type)),
                Unit = Text(nameof(Unit)),
                Value = Text(nameof(Value)),
            };
        }
    }
}
