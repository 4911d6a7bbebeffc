using System.Collections.Generic;
using Utility;
using Utility.ServoDataStructure;

namespace ServoGainAdjustment.AutomaticTuning
{
    /// <summary>
    /// Auto-tuning of firmware before 360A: the drive identifies the load inertia only; the tool
    /// then writes the gains of the chosen rigidity level from the drive's tuning values
    /// (TurningData).
    /// </summary>
    public class OldAutotuneForm : AutotuneForm
    {
        private static OldAutotuneForm _mInstance;

        /// <summary>
        /// A disposed form is replaced by a new one on the next access.
        /// </summary>
        public new static OldAutotuneForm Instance
        {
            get
            {
                if (_mInstance == null || _mInstance.IsDisposed)
                {
                    _mInstance = new OldAutotuneForm();
                }
                return _mInstance;
            }
        }

        protected override void ApplyTuning(byte axis, int level)
        {
            TurningData.ReadParaTune(new List<byte> { axis }, null);
            short[] gains = TurningData.Gains(axis, level);
            InteractiveInterface.WriteMultParam(axis, new List<ServoParaVal>
            {
                new ServoParaVal("P2-10", gains[0]),
                new ServoParaVal("P2-12", gains[1])
            });
        }
    }
}
