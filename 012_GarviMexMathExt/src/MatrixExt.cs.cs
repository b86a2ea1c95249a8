using System;
using Measure = System.Double;
using Real = System.Double;
using static System.Math;


namespace GarviMex.MathExt
{
}
