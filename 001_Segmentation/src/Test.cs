/*
 * Picks the best number of segments for a finished segmentation, using one of four criteria chosen
 * by TestType. The constructor copies the costs for orders 0 to maxOrder from row T of the
 * segment's cost matrix and fills result with NaN. It then runs the chosen criterion, which sets
 * Order and writes a score for each order into result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Segmentation
{
	public class Test
	{
		public string info;
		public int Order;
		
		public readonly string Name;
		List<double> cost = new List<double>();
		
		int T, maxOrder;
		
		public List<double> result = new List<double>();
		Segment segment;
		
		public Test(int TestType, double Significance, Method method)
		{
			segment = method.segment;
			maxOrder = segment.maxOrder;
			T = segment.T;
			for (int i = 0; i <= maxOrder; ++i)
			{
				cost.Add(segment.f[T, i]);
				result.Add(Double.NaN);
			}
			cost[0] = -1;
			
			switch (TestType)
			{
				case 1: // Scheffe
					Name = "Scheffe, %" + Significance;
					Scheffe(Significance, method.b);
					break;
				case 2:
					Name = "BIC";
					BIC(segment.RegType);
					break;
				case 3:
					Name = "Knee-1";
					Knee1();
					break;
				case 4:
					Name = "Knee-2";
					Knee2();
					break;
				default:
					MessageBox.Show("Invalid TestType!");
					break;
			}
			
			info = method.info + "\nThe best order\t" + Order + " " + Name;
		}
		
		void Scheffe(double significance, List<int[]> t)
		{
			Order = 1;
			// A percentage becomes an upper tail probability; for example, 95 becomes 0.05.
			significance = (100 - significance)/100;
			
			Statistics STAT = new Statistics();
			for (int k = 2; k < maxOrder; ++k)
			{
				double f = cost[k];
				double fisher = STAT.InvFcdf(significance, k-1, T-k);
				double sigma = f / (T-k) * (k-1);
				int l = 1;
				int r = t[k][1];
				double RegCoeff2, a;
				segment.RegCoeff(0, l, r, out RegCoeff2, out a);
				int n1 = r - l + 1;
				int i = 1;
				int mark = 0;
				while  (i < k)
				{
					double RegCoeff1 = RegCoeff2;
					int n2 = n1;
					++i;
					l = r + 1;
					r = t[k][i];
					segment.RegCoeff(0, l, r, out RegCoeff2, out a);
					n1 = r - l + 1;
					// This is the squared gap between the means of two adjacent segments, divided
					// by its variance. The first adjacent pair that is not significantly different
					// records its index and rejects order k.
					double perF = (RegCoeff1 - RegCoeff2)*(RegCoeff1 - RegCoeff2) / (sigma/n2 + sigma/n1);
					if (perF < fisher)
					{
						mark = i;
						break;
					}
				}
				if (f/cost[k-1] < 1e-10) mark = -1; // mark = -1 - no sense
				// Order ends as the largest k whose neighbouring segment means all differ.
				if (mark == 0) Order = k;
				result[k] = mark;
			}
		}
		
		void BIC(int RegType)
		{
			for (int i = maxOrder; i > 0; --i)
			result[i] = T*Math.Log(cost[i]/T) + (RegType+2)*i*Math.Log(T);
			// Steps back over the trailing run where the score keeps falling with order, so the
			// minimum is searched only in orders 2 to mark.
			int mark = maxOrder-1;
			while (result[mark] > result[mark+1]) --mark;

			Order = 1;
			double min = Double.PositiveInfinity;
			for (int i = 2; i <= mark; ++i)
				if (min > result[i])
				{
					min = result[i];
					Order = i;
				}
		}
		
		void Knee1()
		{
			Order = 1;
			// Example: costs 100, 40, 30, 28 for orders 1 to 4 give 50 at order 2 and 8 at order
			// 3, so Order is 2.
			for (int i = 2; i < maxOrder; ++i) result[i] = Math.Abs(cost[i-1] - 2*cost[i] + cost[i+1]);
			double max = Double.NegativeInfinity;
			for (int i = 2; i < maxOrder; ++i)
				if (max < result[i])
				{
					max = result[i];
					Order = i;
				}
		}
		
		void Knee2()
		{
			double min = Double.PositiveInfinity;
			int mark = 2; // first minimal
			for (int i = 2; i < maxOrder; ++i)
			{
				result[i] = (cost[i - 1] - cost[i])/(cost[i]-cost[i+1]);
				if (min > result[i])
				{
					min = result[i];
					mark = i;
				}
			}
			// Only orders before the first smallest drop ratio are candidates. If that is order 2,
			// Order stays at 2, or at maxOrder if it is smaller.
			Order = Math.Min(2, maxOrder);
			double max = Double.NegativeInfinity;
			for (int i = 2; i < mark; ++i)
				if (max < result[i])
				{
					max = result[i];
					Order = i;
				}
		}
		
	}
}
