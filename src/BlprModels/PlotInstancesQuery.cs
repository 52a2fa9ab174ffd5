/*
 * Builds, for each space in a loaded model, the equipment instances to place as Revit elements,
 * and serves them by space UID. GetPlotInstances lazily calls Load on first use, then answers from
 * the _plotInstances cache. Load walks equipment groups, specs and instances, converting each
 * model parameter to a ParameterDto through JSON and attaching the spec's Revit element id and
 * installation type. Instances are then split by installation space, with unassigned ones kept
 * under the empty-string key.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.FromBloop.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;

namespace Belnedex.Revit.Infrastructure.Common.BlprModels
{
    internal sealed class PlotInstancesQuery : IPlotInstancesQuery
    {
        #region 定数
        /// <summary>
        /// Identifies the instance parameter whose value is parsed as the InstallationType.
        /// </summary>
        private const string INSTALLATIONTYPE_GUID = "eabe4cc2-983c-4c0f-89b4-bf5318532c38";
        #endregion

        #region メンバ変数
        private Root _blprModel;
        /// <summary>
        /// Maps a spec GUID to its Revit element id; specs not in the map get 0.
        /// </summary>
        private IDictionary<string, long> _revitIdMap;
        /// <summary>
        /// Cache keyed by space GUID; the empty-string key holds instances with no installation
        /// space.
        /// </summary>
        private Dictionary<string, IReadOnlyCollection<PlotInstanceDto>> _plotInstances = new Dictionary<string, IReadOnlyCollection<PlotInstanceDto>>();
        #endregion

        #region コンストラクタ
        public PlotInstancesQuery(Root blprModel, IDictionary<string, long> revitIdMap)
        {
            _blprModel = blprModel;
            _revitIdMap = revitIdMap;
        }
        #endregion

        #region Revit要素を配置する機器のリストを取得
        /// <summary>
        /// Revit要素を配置する機器のリストを取得
        /// </summary>
        /// <param name="spaceUid">スペースUID</param>
        /// <returns>Revit要素を配置する機器のリスト</returns>
        public IReadOnlyCollection<PlotInstanceDto> GetPlotInstances(string spaceUid)
        {
            // Null or whitespace becomes the empty key, so such calls return the unassigned
            // instances.
            if (string.IsNullOrWhiteSpace(spaceUid))
                spaceUid = string.Empty;

            if (_plotInstances.ContainsKey(spaceUid))
            {
                return _plotInstances[spaceUid];
            }

            // Load always sets the empty-string key, so once it has run the cache is never empty
            // and Load is not repeated.
            if (!_plotInstances.Any())
            {
                Load();
            }

            if (!_plotInstances.ContainsKey(spaceUid))
            {
                // An unknown space UID yields a new empty list rather than null.
                return new List<PlotInstanceDto>();
            }
            return _plotInstances[spaceUid];
        }
        #endregion

        #region モデルからデータを読み込む
        /// <summary>
        /// モデルからデータを読み込む
        /// </summary>
        private void Load()
        {
            var instances = new List<PlotInstanceDto>();

            foreach (var group in _blprModel.Equipment.Groups)
            {
                var groupKey = group.GroupKey;

                foreach (var spec in group.Specs)
                {
                    var revitElementId = _revitIdMap.ContainsKey(spec.GUID) ? _revitIdMap[spec.GUID] : 0;

                    var overrideParameters = new List<ParameterDto>();
                    foreach (var parameter in spec.Parameters)
                    {
                        // Serializing and re-parsing converts the model parameter into a
                        // ParameterDto.
                        var json = JsonSerializer.Serialize(parameter);
                        var param = ParameterDto.FromJson(json);
                        // Spec-level parameters are re-created with AddTarget set to AddMode.All.
                        overrideParameters.Add(new ParameterDto() { Name = param.Name, BIPKey = param.BIPKey, GUID = param.GUID, Type = param.Type, Unit = param.Unit, Value = param.Value, AddTarget = AddMode.All });
                    }

                    foreach (var instance in spec.Instances)
                    {
                        // If the parameter is absent or does not parse, type keeps the enum's
                        // default value.
                        _ = Enum.TryParse<InstallationType>(instance.Parameters.FirstOrDefault(x => x.GUID == INSTALLATIONTYPE_GUID)?.Value ?? string.Empty, out var type);

                        var parameters = new List<ParameterDto>();
                        foreach (var parameter in instance.Parameters)
                        {
                            var json = JsonSerializer.Serialize(parameter);
                            var param = ParameterDto.FromJson(json);

                            parameters.Add(param);
                        }

                        // Spec parameters follow the instance's own, so each instance list starts
                        // with its instance parameters.
                        parameters.AddRange(overrideParameters);

                        var data = new PlotInstanceDto(groupKey, revitElementId, type, instance.InstallationSpaceUid, instance.InstallationLevelUid, parameters);
                        instances.Add(data);
                    }
                }
            }

            var groups = instances
                .GroupBy(x => x.InstallationSpaceUid);

            // Every model space gets an entry, empty if nothing is installed there; instances
            // whose non-blank space UID matches no model space get no entry.
            foreach (var item in _blprModel.Spaces)
            {
                if (groups.Any(x => x.Key == item.GUID))
                {
                    _plotInstances[item.GUID] = groups.First(x => x.Key == item.GUID).ToList();
                }
                else
                {
                    _plotInstances[item.GUID] = new List<PlotInstanceDto>();
                }
            }

            _plotInstances[string.Empty] = instances.Where(x => string.IsNullOrWhiteSpace(x.InstallationSpaceUid)).ToList();
        }
        #endregion
    }
}
