/*
 * Maps each firmware version to per-series parameter change sets, each of which points at a base
 * version. ReadVersionDifferernce loads the table from VersionMapping.xml through Comm.
 * GetAllPropertyChangedParas follows BasedVer links from one version back to another and collects
 * every PropertyChanges it passes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 一个版本含多种驱动器，这些驱动器均有一个基础版本，*驱动器的版本号由参数名和参数默认值组成
    /// VersionDifferernceXml的一个元素
    /// </summary>
    public class VersionDifferernce
    {
        /// <summary>
        /// 固件版本
        /// </summary>
        public string Firmversion { get; set; }
        /// <summary>
        /// 参数变化组
        /// </summary>
        [XmlArrayItem(typeof(ParaChanges))]
        public List<ParaChanges> AdjustmentParas = new List<ParaChanges>();
    }

    /// <summary>
    /// 参数项改变内容（门坎项）
    /// </summary>
    public class VersionDifferernceXml
    {
        /// <summary>
        /// 版本参数变更
        /// </summary>
        [XmlArrayItem(typeof(VersionDifferernce))]
        public List<VersionDifferernce> Versions = new List<VersionDifferernce>();

        /// <summary>
        /// Replaces Versions with the content of VersionMapping.xml.
        /// </summary>
        public void ReadVersionDifferernce()
        {
            Versions = Comm.GetVersionDifferernce("VersionMapping.xml").Versions;
        }

        /// <summary>
        /// 获取某一版本 到 某一版本中所有有变更的参数
        /// </summary>
        /// <param name="startVer">起始版本</param>
        /// <param name="endVer">结束版本</param>
        /// <returns></returns>
        public List<PropertyChanges> GetAllPropertyChangedParas(string startVer, string endVer, string currentType)
        {
            // 由于版本是按序排列的，为了方便计算去除变更涉及参数，
            // 将版本目标调整为起始版本小于终了版本
            if (Util.CompareNameDelegate(startVer, endVer) < 0)
            {
                // After this swap, startVer is the version that CompareNameDelegate does not rank
                // below endVer, and each recursive call repeats the same check.
                var ver = startVer;
                startVer = endVer;
                endVer = ver;
            }
            List<PropertyChanges> paras = new List<PropertyChanges>();
            foreach (var ver in Versions)
            {
                // startVer never changes inside the loop, so when both versions are equal the
                // first pass returns the empty list, which ends the recursion.
                if (startVer == endVer)
                {
                    return paras;
                }
                // Every entry whose Firmversion matches contributes; all other entries are
                // skipped.
                if (ver.Firmversion != startVer)
                {
                    continue;
                }
                foreach (var adjItem in ver.AdjustmentParas)
                {
                    if (adjItem.ServoSerial != currentType )
                        continue;
                    // Older changes are added before this version's own changes. If V3 is based on
                    // V2 and V2 on V1, asking for V1 to V3 yields V2's changes and then V3's. A
                    // BasedVer with no matching entry adds nothing.
                    paras.AddRange(GetAllPropertyChangedParas(adjItem.BasedVer, endVer,currentType));
                    adjItem.PropertyChangesParas.ForEach(member =>
                    {
                        paras.Add(member);
                    });
                }
            }
            return paras;
        }
    }
}
