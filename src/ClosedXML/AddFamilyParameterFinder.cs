/*
 * Supplies extra parameter definitions for a category code, read once from an Excel workbook under
 * the assembly's folder when the class is first used. The static constructor fills a shared
 * dictionary from two sheets. Each row of the Mapping sheet gives a category code and a flag per
 * parameter column, and each flagged column points to a row of the Parameters sheet.
 * FindByCategoryCode then yields a new ParameterDto built from each stored definition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.ValueObjects;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;
using Belnedex.Revit.Infrastructure.Common.Dto;
using System.Reflection;

namespace Belnedex.Revit.Infrastructure.Common.ClosedXML
{
    /// <summary>
    /// Excelのマッピング定義書から付加パラメータファインダー
    /// </summary>
    public class AddFamilyParameterFinder : IAddFamilyParameterFinder
    {
        private static readonly string _assemblyDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private static readonly string _mappingFileName = "AddFamilyParameters.xlsx";
        private static Dictionary<int, IEnumerable<ParameterDto>> _mappingDictionary;

        /// <summary>
        /// Member values act as offsets: value n is read from Mapping column 2+n and describes
        /// Parameters row n+1. Reordering or inserting members therefore shifts both lookups; for
        /// example, 記号 = 1 uses column 3 and row 2.
        /// </summary>
        public enum ParameterColEquipment
        {
            None = 0,
            記号 = 1,
            系統,
            説明,
            モデル,
            相,
            電圧,
            構成品番,
            運転方法,
            冷房能力_定格,
            暖房能力_定格,
            APF,
            消費電力_冷房_kW,
            消費電力_暖房_kW,
            電動機出力_圧縮機,
            電動機出力_送風機_kW,
            風量_m3h,
            機外静圧,
            音響パワーレベル_dB,
            冷媒,
            冷媒液管径,
            冷媒ガス管径,
            冷媒高低圧ガス管径,
            ドレン管径,
            推奨ブレーカー容量,
            番手,
            設計風量,
            定格風量,
            定格機外静圧,
            始動方式,
            電動機出力,
            消費電力_kW,
            エンタルピ交換効率_冷房,
            エンタルピ交換効率_暖房,
            温度交換効率,
            騒音レベル,
            発停方法,
            連動,
            電源種別,
            付属品,
            形式_加湿器,
            付属品_防振装置,
            付属品_フィルター,
            Width,
            Depth,
            Height,
            製品質量,
            周波数,
            URL,
            据付方式,
            ガス消費量_冷凍,
            ガス消費量_加熱
        }

        /// <summary>
        /// Names must match the worksheet names exactly, because sheets are found by the ToString
        /// of these members.
        /// </summary>
        private enum Sheet
        {
            Mapping,
            CategoryCode,
            Parameters
        }

        /// <summary>
        /// Runs on first use of the class. An exception while reading the workbook surfaces as a
        /// TypeInitializationException, and the class stays unusable afterwards.
        /// </summary>
        static AddFamilyParameterFinder()
        {
            _mappingDictionary = ReadMaster();
        }

        public IEnumerable<ParameterDto> FindByCategoryCode(int categoryCode)
        {
            // An unknown code yields an empty sequence rather than throwing.
            if (!_mappingDictionary.ContainsKey(categoryCode))
            {
                yield break;
            }
            else
            {
                foreach (var item in _mappingDictionary[categoryCode])
                {
                    yield return new ParameterDto(item);
                }
            }
        }

        /// <summary>
        /// マッピング定義書から付加パラメータマスターを作る
        /// </summary>
        /// <returns></returns>
        private static Dictionary<int, IEnumerable<ParameterDto>> ReadMaster()
        {
            var xlsxPath = Path.Combine(_assemblyDirPath, "Resources", "Excel", _mappingFileName);
            // Blocks until the whole workbook has been read.
            var book = ExcelReader.ReadBookAsync(xlsxPath).Result;
            var ret = new Dictionary<int, IEnumerable<ParameterDto>>();

            var mappingSheet = book.FirstOrDefault(x => x.Name == Sheet.Mapping.ToString());
            var parameterSheet = book.FirstOrDefault(x => x.Name == Sheet.Parameters.ToString());
            // ReadBookAsync returns only visible sheets, so if either sheet is missing or hidden,
            // the master stays empty and every lookup yields nothing.
            if (mappingSheet is not null && parameterSheet is not null)
            {
                var targetMakerColumn = 2;
                // Row 1 is skipped as a header, and each later row gives its category code in
                // column 1. A code repeated in a later row replaces the earlier list.
                for (int i = 2; i <= mappingSheet.RowCount; i++)
                {
                    var categoryCode = mappingSheet.ToIntValue(i, 1);
                    var parameters = new List<ParameterDto>();
                    //設備列挙
                    foreach (var colIndex in Enum.GetValues(typeof(ParameterColEquipment)).OfType<ParameterColEquipment>()
                    .Where(x => x != ParameterColEquipment.None))
                    {
                        //選択対象状態
                        if (mappingSheet.ToIntValue(i, targetMakerColumn + (int)colIndex) == 1)
                        {
                            // For example, 相 = 5 reads row 6, taking the name from column 2, the
                            // type from 3, the BIP name from 4, the GUID from 5 and the unit from
                            // 6.
                            var parameterRow = (int)colIndex + 1;
                            var paramDto = new ParameterDto()
                            {
                                Name = parameterSheet.ToStringValue(parameterRow, 2)
                            , Type = parameterSheet.ToStringValue(parameterRow, 3)
                            , Unit = parameterSheet.ToStringValue(parameterRow, 6)
                            };
                            // A blank BIP name cell keeps BIPKey.Default.
                            var key = BIPKey.Default;
                            var bipNameText = parameterSheet.ToStringValue(parameterRow, 4);
                            if (!string.IsNullOrWhiteSpace(bipNameText))
                            {
                                key = new BIPKey(bipNameText);
                            }
                            paramDto.BIPKey = key;
                            paramDto.GUID = parameterSheet.ToStringValue(parameterRow, 5);
                            parameters.Add(paramDto);
                        }
                        // This assignment sits inside the column loop, so every row's code gets an
                        // entry, which is empty when no column is flagged.
                        ret[categoryCode] = parameters;
                    }
                }
            }
            return ret;
        }
    }
}
