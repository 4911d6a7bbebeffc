/*
 * Keeps the background project's per-slave list of modified parameters in step with an edited
 * value, then copies that value into the current form data. The CheckParamVal delegate decides
 * whether a parameter stays in the modified list, and a failed check also resets the edited grid
 * cell's colour.
 */
using Utility.ServoDataStructure;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Servo.ParametersConfiguration
{
    class ParamUtility
    {
        /// <summary>
        /// The modified list is updated first, then the current form data gets the same value.
        /// </summary>
        internal static void UpdateListAndCellColor(byte slaveAdd,ServoParaVal parm,DataGridView dg = null)
        {
            UpdataModifiedParas(slaveAdd, parm, dg);
            UpdateCurrentParas(slaveAdd, parm);
        }

        private static void UpdataModifiedParas(byte slaveAdd,ServoParaVal parm, DataGridView dg = null)
        {
            // Creates the slave's list on first use, so the indexer below never hits a missing
            // key.
            if (!ServoProject.BackgroundProject.ModifiedParas.ContainsKey(slaveAdd))
                ServoProject.BackgroundProject.ModifiedParas.Add(slaveAdd, new List<ServoParaVal>());
            var index = ServoProject.BackgroundProject.ModifiedParas[slaveAdd].FindIndex((item)=>item.SerialNumber==parm.SerialNumber);
            if (index == -1)
            {
                // A parameter not yet listed is added only when the check passes.
                if (!MatchParmdata(slaveAdd, parm, dg)) return;
                ServoProject.BackgroundProject.ModifiedParas[slaveAdd].Add(parm);
            }
            else
            {
                // An existing entry takes the new value first; if the check then fails, the entry
                // is removed.
                ServoProject.BackgroundProject.ModifiedParas[slaveAdd][index].Value = parm.Value;
                if (MatchParmdata(slaveAdd, parm, dg)) return;
                ServoProject.BackgroundProject.ModifiedParas[slaveAdd].RemoveAt(index);
            }
        }

        private static void UpdateCurrentParas(byte slaveAdd, ServoParaVal parm)
        {
            if (!ServoProject.BackgroundProject.CurrentFormData.ContainsKey(slaveAdd))
                return;
            // Only the first item for which parm.IsUnEqualValue returns true is updated; with no
            // slave entry or no such item, nothing changes.
            int index = ServoProject.BackgroundProject.CurrentFormData[slaveAdd].FindIndex(parm.IsUnEqualValue);
            if (index == -1) return;
            ServoProject.BackgroundProject.CurrentFormData[slaveAdd][index].Value = parm.Value;
        }

        private static bool MatchParmdata(byte slaveAdd, ServoParaVal parm, DataGridView dg = null)
        {
            // An unset delegate counts as a failed check, so no parameter is kept as modified.
            if (ParamsConfigComm.CheckParamVal != null&&ParamsConfigComm.CheckParamVal(slaveAdd, parm))
                return true;
            if (dg != null)
                dg.CurrentCell.Style.BackColor = dg[0, dg.CurrentCell.RowIndex].Style.BackColor;
            return false;
        }

    }
}
