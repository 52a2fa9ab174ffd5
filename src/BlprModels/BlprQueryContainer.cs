/*
 * Serves query objects over one Root model loaded from a .blpr file, along with a shared map from
 * string keys to Revit element ids. SetFilePath must run first: it loads the model, drops every
 * cached query and clears the map. Each query property builds its object on first access against
 * the current model and reuses it after that. DetectSymbolQuery and PlotInstancesQuery receive the
 * same dictionary instance, so ids added through AddMapping after they are built are still visible
 * to them. Family keys are formed as maker name, an underscore, the group name and a category
 * suffix, and DetectSymbolQuery looks up family ids in the map by that key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.Domain.ValueObjects;
using Belnedex.Revit.FromBloop.Model;

namespace Belnedex.Revit.Infrastructure.Common.BlprModels
{
    public class BlprQueryContainer : QueryContainerBase
    {
        #region private field

        /// <summary>
        /// ファミリファイルクエリ
        /// </summary>
        private IFamilyFileQuery _familyFileQuery;
        /// <summary>
        /// ファミリシンボル検知クエリ
        /// </summary>
        private IDetectSymbolQuery _detectFamilySymbolQuery;
        /// <summary>
        /// プロットインスタンスクエリ
        /// </summary>
        private IPlotInstancesQuery _plotInstancesQuery;
        /// <summary>
        /// 設備インスタンスクエリ
        /// </summary>
        private IEqInstanceQuery _eqInstanceQuery;
        /// <summary>
        /// マッピングモデルビルダー
        /// </summary>
        private BlprModelBuilder _blprModelBuilder;
        /// <summary>
        /// マッピングモデル
        /// </summary>
        private Root _blprModel;
        /// <summary>
        /// GUIDとRevitElementIdのマッピング
        /// </summary>
        private Dictionary<string, long> _revitIdMap = new Dictionary<string, long>();

        #endregion private field

        public BlprQueryContainer()
        {
            _blprModelBuilder = new BlprModelBuilder();
        }

        public override void SetFilePath(FileInfo blprFilePath)
        {
            // Build throws before any field is assigned, so a bad extension or bad JSON leaves the
            // previous model, cached queries and map untouched.
            _blprModel = _blprModelBuilder.SetJsonPath(blprFilePath).Build();
            // The cached queries hold the old model, so they are discarded here and rebuilt
            // against the new model on their next access.
            _familyFileQuery = null;
            _detectFamilySymbolQuery = null;
            _plotInstancesQuery = null;
            _eqInstanceQuery = null;
            // Clear empties the same dictionary object that the existing queries were given,
            // rather than replacing it with a new one.
            _revitIdMap.Clear();
        }

        public override IFamilyFileQuery? FamilyFileQuery
        {
            get
            {
                // The query is built once per loaded file, and later reads return the same
                // instance until SetFilePath resets it.
                if (_familyFileQuery is null)
                {
                    _familyFileQuery = new FamilyFileQuery(_blprModel);
                }
                return _familyFileQuery;
            }
        }

        public override IDetectSymbolQuery? DetectSymbolQuery
        {
            get
            {
                if (_detectFamilySymbolQuery is null)
                {
                    _detectFamilySymbolQuery = new DetectSymbolQuery(_blprModel, _revitIdMap);
                }
                return _detectFamilySymbolQuery;
            }
        }

        public override IPlotInstancesQuery? PlotInstancesQuery
        {
            get
            {
                if (_plotInstancesQuery is null)
                {
                    _plotInstancesQuery = new PlotInstancesQuery(_blprModel, _revitIdMap);
                }
                return _plotInstancesQuery;
            }
        }

        public override IEqInstanceQuery? EqInstanceQuery
        {
            get
            {
                // Unlike FamilyFileQuery and DetectSymbolQuery, EqInstanceQuery reads the whole
                // model in its constructor, so the first access here does all of that work.
                if (_eqInstanceQuery is null)
                {
                    _eqInstanceQuery = new EqInstanceQuery(_blprModel);
                }
                return _eqInstanceQuery;
            }
        }

        /// <summary>
        /// RevitElementIdを登録します
        /// </summary>
        /// <param name="key"></param>
        /// <param name="revitId"></param>
        public override void AddMapping(string key, long revitId)
        {
            // A blank key or an id of 0 is ignored, so 0 is never stored and a 0 result from
            // GetRevitId always means no mapping.
            if (string.IsNullOrWhiteSpace(key) || revitId == 0)
            {
                //指定なし
                return;
            }
            // Indexer assignment overwrites an existing entry, so the last id registered for a key
            // wins.
            _revitIdMap[key] = revitId;
        }

        /// <summary>
        /// キーからRevitElementIdを取得します
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public override long GetRevitId(string key)
        {
            // A null key makes TryGetValue throw ArgumentNullException rather than return 0.
            if (_revitIdMap.TryGetValue(key, out long revitId))
            {
                return revitId;
            }
            return 0;
        }
    }

    /// <summary>
    /// ファミリシンボル検知
    /// </summary>
    internal class DetectSymbolQuery : IDetectSymbolQuery
    {
        /// <summary>
        /// JsonからのBlprモデル
        /// </summary>
        private Root _blprModel;

        /// <summary>
        /// リビットIDマップ
        /// </summary>
        private IDictionary<string, long> _revitIdMap;

        public DetectSymbolQuery(Root blprModel, IDictionary<string, long> revitIdMap)
        {
            _blprModel = blprModel;
            _revitIdMap = revitIdMap;
        }

        /// <summary>
        /// Yields one DTO per spec of every equipment group. Nothing runs until the sequence is
        /// enumerated, so the ids used are the ones in the map at iteration time.
        /// </summary>
        public IEnumerable<Domain.Dto.DetectFamilySymbolDto> GetAllDetectSymbols()
        {
            foreach (var group in _blprModel.Equipment.Groups)
            {
                // A group whose MakerId matches no maker gets a null maker, and the key then
                // starts with the underscore alone; for example, group "A" gives "_A" plus the
                // suffix.
                var maker = _blprModel.Equipment.Makers.FirstOrDefault(x => x.MakerId == group.MakerId);
                var fileKey = maker?.Name + "_" + group.Name;

                // A missing category code becomes 0 before the suffix is appended.
                var categoryCode = group.CategoryCode.GetValueOrDefault();
                fileKey += Domain.Logics.CategoryCodeDistributer.AcAddFamilyName(categoryCode);

                // A group whose key was never registered gets family id 0.
                var familyId = _revitIdMap.ContainsKey(fileKey) ? _revitIdMap[fileKey] : 0;
                foreach (var spec in group.Specs)
                {
                    var symbolConditionSelector = new Domain.Services.FamilySymbol.FamilySymbolNameEqualSelector(spec.Name);
                    //パラメータ定義
                    var parameterDict = new Dictionary<(BIPKey key, Guid guid), Domain.Dto.ParameterDto>();
                    // Parameters are deduplicated by the pair of BIPKey and GUID, and the first
                    // one seen is kept, so spec-level parameters take precedence over instance
                    // ones with the same pair.
                    foreach (var param in spec.Parameters)
                    {
                        // Each parameter is converted by serializing it to JSON and parsing that
                        // text as a ParameterDto.
                        var paramDto = Domain.Dto.ParameterDto.FromJson(JsonSerializer.Serialize(param));
                        // An unparsable GUID yields the default Guid, so every such parameter with
                        // the same BIPKey collapses into one entry.
                        Guid.TryParse(paramDto.GUID, out var guid);
                        var keyValue = (paramDto.BIPKey, guid);
                        if (!parameterDict.ContainsKey(keyValue))
                        {
                            parameterDict.Add(keyValue, paramDto);
                        }
                    }

                    // Instance parameters only fill pairs that the spec or an earlier instance has
                    // not already defined.
                    foreach (var instance in spec.Instances)
                    {
                        foreach (var param in instance.Parameters)
                        {
                            var paramDto = Domain.Dto.ParameterDto.FromJson(JsonSerializer.Serialize(param));
                            Guid.TryParse(paramDto.GUID, out var guid);
                            var keyValue = (paramDto.BIPKey, guid);
                            if (!parameterDict.ContainsKey(keyValue))
                            {
                                parameterDict.Add(keyValue, paramDto);
                            }
                        }
                    }

                    yield return new Domain.Dto.DetectFamilySymbolDto(
                        spec.GUID, familyId, symbolConditionSelector
                        , parameterDict.Values);
                }
            }
        }
    }

    internal sealed class EqInstanceQuery : IEqInstanceQuery
    {
        /// <summary>
        /// 据付方式のGUID
        /// </summary>
        private const string INSTALLATIONTYPE_GUID = "eabe4cc2-983c-4c0f-89b4-bf5318532c38";

        /// <summary>
        /// JsonからのBlprモデル
        /// </summary>
        private Root _blprModel;

        /// <summary>
        /// Holds the final ordered result. Load fills it once from the constructor, and GetAll
        /// returns a read-only view of it.
        /// </summary>
        private List<EqInstanceDto> _plotInstances = new List<EqInstanceDto>();

        public EqInstanceQuery(Root blprModel)
        {
            _blprModel = blprModel;
            Load();
        }

        public IReadOnlyCollection<EqInstanceDto> GetAll()
        {
            return _plotInstances.AsReadOnly();
        }

        /// <summary>
        /// Builds a DTO for every instance, then orders them. Instances in a known space come
        /// first, in the order of Spaces; unplaced instances follow, grouped by floor. An instance
        /// whose space id is non-blank but matches no space is left out.
        /// </summary>
        private void Load()
        {
            var eqInstanceDtos = new List<EqInstanceDto>();
            foreach (var group in _blprModel.Equipment.Groups)
            {
                var maker = _blprModel.Equipment.Makers.FirstOrDefault(x => x.MakerId == group.MakerId);
                // This is the same maker-and-group key as in the family queries, but without the
                // category suffix.
                var fileKey = maker?.Name + "_" + group.Name;

                foreach (var spec in group.Specs)
                {
                    foreach (var instance in spec.Instances)
                    {
                        // An unparsable instance GUID gives the default Guid rather than failing.
                        // If the parameter matching INSTALLATIONTYPE_GUID is missing or its value
                        // does not parse, installationType stays at the enum's default.
                        Guid.TryParse(instance.GUID, out var instKey);
                        //据付方式
                        Enum.TryParse(
                            instance.Parameters.FirstOrDefault(x => x.GUID == INSTALLATIONTYPE_GUID)?.Value ?? string.Empty
                            , out InstallationType installationType);
                        // Null space and level ids become empty strings, which the unplaced check
                        // below relies on.
                        var eqInstanceDto = new EqInstanceDto(instKey, instance.MachineNumber, installationType
                            , instance.InstallationSpaceUid ?? string.Empty, instance.InstallationLevelUid ?? string.Empty
                            , instance.Name, spec.Name, fileKey);
                        eqInstanceDtos.Add(eqInstanceDto);
                    }
                }
            }
            //配置されているインスタンス
            foreach (var space in _blprModel.Spaces)
            {
                // Matching is exact string equality against each space's GUID.
                _plotInstances.AddRange(eqInstanceDtos.Where(x => x.SpaceUid == space.GUID));
            }
            //未配置のインスタンス
            foreach (var eqGroup in eqInstanceDtos.Where(x => string.IsNullOrWhiteSpace(x.SpaceUid)).GroupBy(x => x.FloorUid))
            {
                // GroupBy keeps groups in order of first appearance, so unplaced instances are
                // clustered by floor id in the order in which floors first occur.
                _plotInstances.AddRange(eqGroup);
            }
        }
    }

    /// <summary>
    /// ファイルクエリ
    /// </summary>
    internal sealed class FamilyFileQuery : IFamilyFileQuery
    {
        /// <summary>
        /// JsonからのBlprモデル
        /// </summary>
        private Root _blprModel;

        public FamilyFileQuery(Root blprModel)
        {
            _blprModel = blprModel;
        }

        /// <summary>
        /// Yields one family file DTO per group, with its key built exactly as DetectSymbolQuery
        /// builds the key it looks up in the map.
        /// </summary>
        public IEnumerable<Domain.Dto.FamilyFileDto> GetAllFamilyFiles()
        {
            foreach (var group in _blprModel.Equipment.Groups)
            {
                var maker = _blprModel.Equipment.Makers.FirstOrDefault(x => x.MakerId == group.MakerId);
                var fileKey = maker?.Name + "_" + group.Name;

                var categoryCode = group.CategoryCode.GetValueOrDefault();
                fileKey += Domain.Logics.CategoryCodeDistributer.AcAddFamilyName(categoryCode);

                // A group whose CatalogUid is not a valid GUID produces no DTO.
                if (Guid.TryParse(group.CatalogUid, out var revitGuid))
                {
                    yield return new Domain.Dto.FamilyFileDto(fileKey, revitGuid, group.GroupKey, categoryCode);
                }
            }
        }
    }
}
