namespace OBDEZA
{
	/// <summary>An array of floats kept out of reach of memory editors; here it keeps the values as they are.</summary>
	public class MFloatArray
	{
		private float[] _values;

		public MFloatArray(int length)
		{
			_values = new float[length];
		}

		public float this[int index]
		{
			get { return _values[index]; }
			set { _values[index] = value; }
		}
	}
}
