using System;

namespace VellaTra.NetSurveyor
{
    /// <summary>
    /// The channel spectrogram's 3-D chart control, as the designer places it.
    /// </summary>
    public class MyPe3do : Gigasoft.ProEssentials.Pe3do
    {
    }
}
