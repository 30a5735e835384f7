/*
 * Takes a series of samples and computes its descriptive statistics: minimum, maximum, mean,
 * population standard deviation, standard deviation over mean, skewness and lag-1 autocorrelation.
 * It then shifts the samples to 1-based indexing and builds a tab-separated summary text.
 * Serialization reads and writes every public field by name through reflection.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Reflection;
using System;

namespace Segmentation
{
    /// <summary>
    /// Holds initial time series and descriptive statistics
    /// </summary>
    [Serializable]
    public class Source : ISerializable
    {
        #region Fields
        public string info;
        public List<double> data = new List<double>();
        public double average;
        public double stdv;
        public double var;
        public double skew;
        public double corr;
        public int T;
        public double min;
        public double max;
        public string FileName;
        #endregion

        #region Methods
        public Source(string FileName, List<double> data)
        {
            this.FileName = FileName;
            this.data = data;
            T = data.Count;
            // An empty list fails here, because there is no first element.
            min = max = data[0]; // assigning first value of source to minimum and maximum
            average = 0;

            // count average value and remember minimum and maximum
            foreach (var item in data)
            {
                if (item < min)
                {
                    min = item; // new minimum
                }
                if (item >= max)
                {
                    max = item; // new maximum
                }
                average += item;
            }
            average /= T;  // average value

            stdv = 0;

            // count variance
            foreach (double item in data)
            {
                stdv += (item - average) * (item - average);
            }
            // Divides by T rather than T-1, so this is the population standard deviation.
            stdv = Math.Sqrt(stdv / T);

            // If the average is zero, this double division gives infinity or NaN.
            var = stdv / average; // variation

            skew = 0;
            double c;

            // count skewness
            foreach (double item in data)
            {
                c = item - average;
                skew += c*c*c;
            }
            skew /= T;
            // For a constant series, stdv is 0, so skew becomes 0/0, which is NaN.
            skew /= stdv*stdv*stdv;

            corr = 0;
            // count autocorrelation
            for (int i = 0; i < T-1; i++)
            {
                corr += (data[i] - average)*(data[i+1] - average);
            }
            // The sum runs over T-1 neighbouring pairs but is divided by T times the variance. For
            // data {1,3}: average 2, stdv 1, corr = (-1·1)/(1·2) = -0.5.
            corr /= stdv * stdv * T;

            // The leading 0 makes data[1] the first sample, matching 1-based series indexing. It
            // comes after the statistics so it doesn't affect them, T still counts only real
            // samples, and the caller's list object is changed too.
            this.data.Insert(0, 0);

            // information of source
            info = "File name\t" + FileName + 
                "\nNumber of items\t" + T +
                "\nMaximum\t" + String.Format("{0,10:E4}", max) +
                "\nAverage\t" + String.Format("{0,10:E4}", average) +
                "\nMinimum\t" + String.Format("{0,10:E4}", min) +
                "\nStandard deviation\t" + String.Format("{0,10:E4}", stdv) +
                "\nVariation\t" + String.Format("{0,10:E4}", var) +
                "\nSkewness\t" + String.Format("{0,10:E4}", skew) +
                "\nCorrelation\t" + String.Format("{0,10:E4}", corr);
        }

        // constructor added for serialization support
        public Source(SerializationInfo info, StreamingContext ctxt)
        {
            // Each public field is restored by its name, in the same form that GetObjectData
            // stored it.
            FieldInfo[] fields = GetType().GetFields();
            foreach (FieldInfo field in fields)
                field.SetValue(this, info.GetValue(field.Name, field.FieldType));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            FieldInfo[] fields = GetType().GetFields();
            foreach (FieldInfo field in fields)
                info.AddValue(field.Name, field.GetValue(this));
        }
        #endregion
    }
}
