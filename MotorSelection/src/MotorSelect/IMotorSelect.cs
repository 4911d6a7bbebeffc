/*
 * Declares what a motor selection form provides: setup from level sets, reading a MotorSearch
 * back, and refreshing from both.
 */
using System.Collections.Generic;
using MotorSelection.Definition.Class;

namespace MotorSelection.MotorSelect
{
    internal interface IMotorSelect
    {
        List<LevelSet> LevelSets { get; }

        void InitForm(List<LevelSet> levelSets);
        MotorSearch GetSearch();
        void RefreshForm(MotorSearch m, List<LevelSet> levelSet);
    }
}
