using GarviMex.ComModel;
using GarviMex.MathExt;
using GarviMex.Measure;

namespace GarviMex.Core
{
    public partial class DsoPrsnt
    {
        /// <summary>The math channels M1–M8 (off until switched on).</summary>
        public IReadOnlyList<MathPrsnt> Maths { get; private set; } = new List<MathPrsnt>();

        /// <summary>The automatic measurements (also <see cref="MeasureApp.Default"/>).</summary>
        public MeasureApp Measure { get; private set; }

        private void InitMath()
        {
            var maths = new List<MathPrsnt>();
            for (var id = ChannelId.Math1; id <= ChannelId.Math8; id++)
            {
                var math = new MathPrsnt(id, this);
                if (TryAddChannel(math)) maths.Add(math);
            }
            Maths = maths;
            Measure = new MeasureApp(this);
            MeasureApp.Default = Measure;
        }

        /// <summary>
        /// After a frame reached the channels (the acquisition loop, under
        /// <see cref="UpdateVuTask.VuLocker"/>): the channels' frames become the formulas' vectors
        /// (C1.., R1..), the math channels compute in order (M2 may use M1), then the measurements.
        /// </summary>
        internal void CalculateMath()
        {
            foreach (var chnl in GetAllChnls().Where(x => !x.Id.IsMath()))
            {
                if (MathPrsnt.VectorKey(chnl.Id) is string key && MathPrsnt.ToVector(chnl) is Vector vector)
                {
                    MathVecBuffer.Default.Provide(key, vector);
                }
            }
            foreach (var math in Maths) math.Calculate();
            Measure?.Calculate();
        }
    }
}
