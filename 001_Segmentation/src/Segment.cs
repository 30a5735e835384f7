using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Reflection;

namespace Segmentation
{
	/// <summary>
	/// Serialization round-trips only the public fields. The private list x is set again from the
	/// deserialized source's data.
	/// </summary>
	[Serializable]
	public class Segment : ISerializable
	{
		public string info;		// current state
		public Source source;	// Source data
		public int T;			// Length of signal
		
		/// <summary>
		/// f[l,r] and f[r,l] both hold the residual sum of squares of fitting x[l..r]. Values below
		/// epsilon are later cleared to zero.
		/// </summary>
		public double[,] f;     // matrix with inter cost
		/// <summary>
		/// zep[i] is the furthest right end whose stretch from i still costs less than epsilon.
		/// zep[T] is T.
		/// </summary>
		public int[] zep;       // optimal left-end position
		
		public double epsilon;  // sensitivity
		public int maxOrder;	// maximum possible order with current sensitivity
		public int RegType;		// 0 - Const, 1 - Linear
		
		List<double> x = new List<double>();

		public Segment(int RegType, double epsilon, Source source)
		{
			info = "\nRegression type\t";
			this.RegType = RegType;
			this.epsilon = epsilon;
			this.source = source;
			x = source.data;
			T = source.T;
			f = new double[T+1, T+1];
			
			switch (RegType)
			{
				case 0:
					Constant();
					info += "Constant";
					break;
				case 1:	
					Linear();
					info += "Linear";
					break;
				default:
					Constant();
					info += "\nConstant!!!";
					break;
			}
			
			// A nonzero epsilon passed in by the caller is kept. Smooth() must run after the costs
			// exist, because it reads and clears them.
			if (this.epsilon  == 0) get_epsilon(RegType);
			Smooth();
			info += "\nMaximum order\t" + maxOrder;
			info = source.info + info;
		}
		
		private void Linear()
		{
			double Sx, Si, Sii, dSx, dSi, aaa;
			// A line through two points fits exactly, so r starts at l+2 and shorter stretches
			// keep a cost of 0.
			for (int l = 1; l < x.Count-2; ++l)
			{
				Si = x[l] + 2 * x[l+1];
				Sx = (x[l] + x[l+1])/2;
				Sii = x[l+1] - x[l];
				
				for (int r = l+2; r < x.Count; ++r)
				{
					double n = r - l + 1;
					dSx = (x[r] - Sx)/n;
					dSi = 6/n * (x[r]/(n+1) + 2*Sx/(n-2) - 6*Si/((n+1)*(n-1)*(n-2)));
					Si += n * x[r];
					Sx += dSx;
					Sii += dSi;
					aaa = dSx - Sii/2;
					// This adds the new point's share of the squared error to the cost of
					// x[l..r-1], so each entry costs O(1).
					f[l, r] = f[l,r-1] + (n-1)*aaa*aaa + n*(n-1)*(n-2)*dSi*dSi/12 + Math.Pow((n-1)*Sii/2 + Sx - x[r],2);
					f[r, l] = f[l, r];
				}
			}			
		}
		
		private void Constant()
		{
			double av; // average
			for (int l = 1; l < T; ++l)
			{
				av = x[l];
				f[l,l] = 0;
				for (int r = l+1; r < T+1; ++r)
				{
					// This is the running update of the squared deviation from the mean. For
					// x[l]=1 and x[l+1]=3 it gives 1*(3-1)^2/2 = 2, which is the residual of the
					// mean 2.
					f[l,r] = f[l,r-1] + (r-l)*Math.Pow(x[r] - av, 2) / (r-l+1);
					f[r,l] = f[l,r]; // inter cost
					av += (x[r] - av)/(r-l+1);
				}
			}
		}
		
		void get_epsilon(int index)
		{
			List<double> f_order = new List<double>();
			for (int i = 1; i < T; ++i)
				for (int j = i + index + 1; j <= T; ++j)
					if (f[i, j] > 0 && f[i, j-1]/f[i, j] < 1e-10) f_order.Add(f[i, j]);
			f_order.Sort();
			// epsilon becomes the first sorted cost that is more than 1e10 times its predecessor.
			for (int i = 1; i < f_order.Count; ++i)
				if (f_order[i-1]/f_order[i] < 1e-10)
				{
					epsilon = f_order[i];
					break;
				}
			if (epsilon == 0) // if not found, take the smallest positive cost
			{
				epsilon = f[1, T];
				for (int i = 1; i + index < T; ++i)
				{
					int j = i + index + 1;
					if (0 < f[i, j] && f[i, j] < epsilon) epsilon = f[i, j];
				}
			}
		}
		
		// find jumps and cur optimal coefficient maxOrder 
		void Smooth()
		{
			for (int i = 0; i < T+1; ++i)
				for (int j = 0; j < T+1; ++j)
					if (f[i, j] < epsilon) f[i, j] = 0;
			
			maxOrder = 1;
			int left = 1;
			// A greedy scan from the left starts a new piece each time the stretch cost reaches
			// epsilon, which gives an upper bound on the order.
			for (int right = 1; right <= T; ++right)
				if (f[left, right] >= epsilon)
				{
					maxOrder++;
					left = right; 
				}
			
			zep = new int[T+1];
			for (int l = 1; l < T; ++l)
			{
				int r = l + 1;
				while (r <= T && f[l, r] < epsilon) ++r;
				zep[l] = r-1;
			}
			zep[T] = T;
		}
		
		// a - average, s - coefficient
		public void RegCoeff(int RegType, int start, int last, out double a, out double s)
		{
			a = 0; s = 0;
			double i = last - start + 1;
			for (int j = start; j <= last; ++j)
			{
				a = a + x[j];
				s = s + (j - start + 1)*x[j];
			}
			switch (RegType)
			{
				case 0: s = 0;
					break;
				// s is the least-squares slope from the weighted sum Σ(position·x). a becomes the
				// mean.
				case 1: s = (12*s/(i+1) - 6*a)/(i-1)/i;
					break;
				default: s = 0;
					break;
			}
			a = a/i;
		}
		
		// ISerializable
		public Segment(SerializationInfo info, StreamingContext ctxt)
		{
			// Get the set of serializable members for this class and its base classes. 
			FieldInfo[] fields = GetType().GetFields();
			// Deserialize the base class fields.
			foreach (FieldInfo field in fields) field.SetValue(this, info.GetValue(field.Name, field.FieldType));
			x = source.data;
		}
		// ISerializable
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// Get the set of serializable members for this class and its base classes. 
			FieldInfo[] fields = GetType().GetFields();
			// Serialize all the class fields. 
			foreach (FieldInfo field in fields) info.AddValue(field.Name, field.GetValue(this));
		}
	}
}
