using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System;

namespace Segmentation
{
    [Serializable]
    public class Method : ISerializable
    {
        #region Fields
        public readonly int T;
        public readonly double[,] f;
        public readonly double epsilon;
        public readonly int[] z;          //zero point
        private int[] x;
        public int[] dcp;        //decimal point

        public string Name = "";
        public List<int[]> b = new List<int[]>();
        public Segment segment;
        public string info;

        [NonSerialized]
        private Progress progress;
        public int maxOrder;
        public static bool cancel;  
        #endregion
        public Method(int Algorithm, Segment segment)
        {
            cancel = false;
            this.segment = segment;
            // Every array index below runs from 1 to T, so index 0 of a series or of a
            // change-point row is left unused or holds a sentinel.
            z = segment.zep;
            epsilon = segment.epsilon;
            f = segment.f;
            T = segment.T;
            maxOrder = segment.maxOrder;

            // Row k of b holds the change points for k segments. Rows get T + 1 entries so that
            // the DP methods can index them by the end position s in the range 1..T.
            for (int order = 0; order <= maxOrder; order++)
                b.Add(new int[T + 1]);
            // Order 0 has no segmentation. Defrag, get_dcp and Result all skip null rows, and
            // BackSubs stops at the first null row.
            b[0] = null;

            Stopwatch stopWatch = Stopwatch.StartNew();

            switch (Algorithm)
            {
                case 0:
                    AUG();
                    break;

                case 1:
                    DP();
                    break;

                case 2:
                    mDP();
                    break;

                case 3:
                    uDP();
                    break;

                case 4:
                    gDP();
                    break;

                case 5:
                    tDP();
                    break;
            }

            stopWatch.Stop();

            info += segment.info + "\nDuration\t" + stopWatch.Elapsed + "\tby " + Name;

            // Defrag must run before get_dcp, because get_dcp walks every entry of each row, and
            // before trimming a row still holds DP scratch values beyond index k.
            Defrag();
            get_dcp();

            // progress is created only inside the six search methods, so an Algorithm value
            // outside 0..5 leaves it null here.
            progress.Close();
            // The static cancel flag is shared by every Method instance and is cleared at the
            // start of the constructor. Setting it here stops any search that is still checking
            // the flag between orders.
            cancel = true;
        }

        /// <summary>
        /// Updates cost matrix
        /// </summary>
        /// <param name="K">Number fo clusters</param>
        /// <param name="T">Length of the series</param>
        private void Update(int K, int T)
        {
            // Runs along the column of order K-1 from the top, so that f[t-1, K-1] is lowered to
            // the smallest cost among later ends. The smaller value is then carried into f[t, K]
            // as a bound for order K.
            for (int t = K + 1; t <= T; t++)
            {
                if (f[t, K - 1] < f[t - 1, K - 1])
                    f[t - 1, K - 1] = f[t, K - 1];
                if (f[t - 1, K - 1] < f[t, K])
                    f[t, K] = f[t - 1, K - 1];
            }
        }

        /// <summary>
        /// Bisection search. Decreases 'end' until cost[start, end] more than 'r'
        /// </summary>
        /// <param name="s">beginning to search</param>
        /// <param name="e">end from which to start searching</param>
        /// <param name="r">reduce until >r</param>
        private void Reduce(int s, ref int e, double r)
        {
            int mid;
            int st = s;

            // Invariant: f[s, st] <= r and f[s, e] > r, taken as given at the bounds. The result
            // is the first end past s whose segment cost exceeds r. This relies on f[s, t] not
            // decreasing as t grows.
            while (e > st + 1)
            {
                // Midpoint by shift, e.g. st = 3, e = 10 gives mid = 6.
                mid = (e + st) >> 1;
                if (f[s, mid] > r)
                {
                    e = mid;
                }
                else
                {
                    st = mid;
                }
            }
        }

        /// <summary>
        /// Reduces the end index to speed-up next level search in AUG method
        /// </summary>
        /// <param name="s">beginning</param>
        /// <param name="e">end from which to start reduction</param>
        /// <param name="TK">T-K</param>
        /// <param name="T">T</param>
        /// <param name="K">K</param>
        /// <param name="k">k</param>
        /// <param name="C">cumulative cost to be subtracted in f[T,K]</param>
        private void ReduceUB(ref int s, ref int e, int TK, int T, ref int K, ref int k, ref double C)
        {
            // ea holds the previous bound. The loop repeats until a pass no longer lowers e,
            // because every lower e also lowers the bound f[e, k] - C.
            int ea = TK + k;
            Reduce(s, ref e, f[T, K] - C);
            while (ea > e)
            {
                ea = e;
                Reduce(s, ref e, f[e, k] - C);
            }
        }

        /// <summary>
        /// Searches the next possible segment in AUG method (recursive function)
        /// </summary>
        /// <param name="C">Cumulative cost</param>
        /// <param name="TK">T -K</param>
        /// <param name="K">Kth level</param>
        /// <param name="k">k</param>
        /// <param name="s">Last changepoint</param>
        private void NextSgm(double C, int TK, int K, int k, int s)
        {
            int e, t;
            double newC;
            if (k == K)
            {
                newC = C + f[s, T];
                if (newC <= f[T, K])
                {
                    x.CopyTo(b[K], 0);
                    f[T, K] = newC;
                }
                return;
            }
            e = TK + k;
            ReduceUB(ref s, ref e, TK, T, ref K, ref k, ref C);
            // z[s] is the first end worth trying for a segment that starts at s, and e is the
            // upper bound found by ReduceUB.
            for (t = z[s]; t <= e; t++)
            {
                newC = C + f[s, t];
                // The path is followed only if it improves the best known prefix cost of order k
                // at t. This pruning is what makes the search branch and bound.
                if (newC <= f[t, k])
                {
                    f[t, k] = newC;
                    // Any further segment only adds cost, so the remaining t can be skipped once
                    // this prefix already exceeds the best total.
                    if (newC > f[T, K])
                    {
                        return;
                    }
                    // x[k] is the k-th change point of the current path, and x[order] was set to T
                    // before the call.
                    x[k] = t;
                    NextSgm(newC, TK, K, k + 1, t + 1);
                }
            }
        }

        /// <summary>
        /// Deletes unused entires in matrix b
        /// </summary>
        private void Defrag()
        {
            for (int order = 0; order <= maxOrder; order++)
            {
                if (b[order] != null)
                {
                    // Keeps only entries 0..order. For order k, entry 0 is 0 and entries 1..k hold
                    // the segment ends.
                    int[] temp = new int[order + 1];
                    for (int k = 0; k < order + 1; k++)
                    {
                        temp[k] = b[order][k];
                    }
                    b[order] = new int[order + 1];
                    temp.CopyTo(b[order], 0);
                }
            }
        }

        /// <summary>
        /// Calculates the decimal changepoints and places them into dcp[] array.
        /// </summary>
        private void get_dcp()   //changepoints for decimal changepoints
        {
            bool[] cp = new bool[T];
            // dcp[i] will be the smallest order whose segmentation has a change point at i, or T +
            // 1 if no order does.
            dcp = new int[T + 1];
            int order = -1;
            for (int t = 0; t < dcp.GetLength(0); t++)
                dcp[t] = T + 1;
            foreach (var item in b)
            {
                // order tracks the index in b, and it advances even for null rows.
                order++;
                if (item == null)
                    continue;
                for (int seg = 0; seg < cp.GetLength(0); seg++)
                    cp[seg] = false;
                // The entry equal to T marks the last position, so cp[T - 1] is set for every
                // order.
                foreach (var position in item)
                    if (position > 0)
                        cp[position - 1] = true;
                for (int ind = 0; ind < cp.GetLength(0); ind++)
                    if (!cp[ind])
                        dcp[ind + 1] = T + 1;
                    else if (dcp[ind + 1] == T + 1)
                        dcp[ind + 1] = order;
            }
        }

        /// <summary>
        /// Seeks optimal clusters for all the orders using 'branch and bound' approach
        /// Creates matrices f and b where:
        /// f - costs
        /// b - changepoints
        /// </summary>
        private void AUG()
        {
            Name = "AUG";
            progress = new Progress(maxOrder);
            // A single segment ends at T. Entry 0 stays 0 as the left sentinel.
            b[1][1] = T;
            for (int order = 2; order <= maxOrder; order++)
            {
                // x is rebuilt for each order, and NextSgm copies the whole array into b[order]
                // when it finds a better path.
                x = new int[order + 1];
                x[order] = T;

                // Update must run before NextSgm so that f[., order] starts out holding the bounds
                // carried forward from order-1.
                Update(order, T);
                NextSgm(0D, T - order, order, 1, 1);

                Application.DoEvents();
                if (cancel)
                    return;
                progress.update();
            }
        }

        /// <summary>
        /// Traditional dynamic programming
        /// </summary>
        private void DP()
        {
            Name = "DP";
            progress = new Progress(maxOrder);
            for (int k = 2; k <= maxOrder; k++)
            {
                progress.update();
                // a is the first point of the last segment and s is its end. The cost is the best
                // (k-1)-segment prefix ending at a-1 plus the segment a..s.
                for (int a = k; a <= T; a++)
                {
                    for (int s = a; s <= T; s++)
                    {
                        double cost = f[a - 1, k - 1] + f[a, s];
                        // The <= means that among equal costs the latest a is kept.
                        if (cost <= f[s, k])
                        {
                            // During DP, b[k][s] holds the last change point before s. BackSubs
                            // later turns this row into the change points of the final answer.
                            b[k][s] = a - 1;
                            f[s, k] = cost;
                        }
                    }
                }
                Application.DoEvents();
                if (cancel)
                    return; 
            }
            // BackSubs needs the full forward tables for every order, so it is skipped when the
            // user cancels.
            BackSubs();
        }

        /// <summary>
        /// Modified dynamic programming
        /// </summary>
        private void mDP()
        {
            Name = "mDP";
            progress = new Progress(maxOrder);
            for (int k = 2; k <= maxOrder; k++)
            {
                Update(k, T);
                progress.update();
                for (int a = k; a <= T; a++)
                {
                    int end = T;
                    // Ends past the point where the segment cost alone reaches f[T,k] minus the
                    // prefix cost cannot improve the result. Those ends are cut off by bisection.
                    Reduce(a, ref end, f[T, k] - f[a - 1, k - 1]);

                    for (int s = z[a]; s <= end; s++)
                    {
                        double cost = f[a - 1, k - 1] + f[a, s];
                        if (cost <= f[s, k])
                        {
                            b[k][s] = a - 1;
                            f[s, k] = cost;
                        }
                    }
                }
                Application.DoEvents();
                if (cancel)
                    return;
            }
            BackSubs();
        }

        /// <summary>
        /// Unimodular method: Uses Bisectors (b). This function is unimodular in b[k][a]
        /// </summary>
        private void uDP()
        {
            Name = "uDP";
            progress = new Progress(T);
            // This loops by end point rather than by order. Every column f[a, 1..m] is finished
            // before a+1, because gDP and bRed read earlier columns.
            for (int a = 2; a <= T; a++)
            {
                progress.update();
                // No order can exceed the number of points, so k stops at min(a, maxOrder).
                int m = Math.Min(a, maxOrder);
                for (int k = 2; k <= m; k++)
                {
                    int end = k - 1;
                    int prev = 0;
                    double rem = f[a - 1, k - 1];
                    // The lower bound on the split point is raised repeatedly with bRed until it
                    // stops moving. Each pass uses the slack between the best prefix at a-1 and
                    // the prefix at the current bound.
                    while (end != prev)
                    {
                        prev = end;
                        bRed(ref end, a, rem - f[end, k - 1]);
                    }
                    // Seeds the minimum with the first candidate, so the loop's <= lets later
                    // equal splits replace it.
                    f[a, k] = f[end, k - 1] + f[end + 1, a];
                    for (; end < a; end++)
                    {
                        rem = f[end, k - 1] + f[end + 1, a];
                        if (rem <= f[a, k])
                        {
                            b[k][a] = end; //бисектор
                            f[a, k] = rem;
                        }
                    }
                }
                Application.DoEvents();
                if (cancel)
                    return;
            }
            BackSubs();
        }

        /// <summary>
        /// gDP — это модифицированный uDP
        /// </summary>
        private void gDP()
        {
            Name = "gDP";
            progress = new Progress(T);
            for (int t = 2; t <= T; t++)
            {
                progress.update();
                int m = Math.Min(t, maxOrder);
                for (int k = 2; k <= m; k++)
                {
                    // Tries the split found for t-1 first.
                    int s = b[k][t - 1];
                    double fst = f[s, k - 1] + f[s + 1, t];
                    double rem = f[t - 1, k - 1];
                    // The cached split is kept only if it beats the prefix cost at t-1 and the
                    // mean cost per point of its last segment drops when point t is added.
                    // Otherwise the full uDP search runs.
                    if (fst < rem && f[b[k][t - 1] + 1, t - 1] / (t - 1 - b[k][t - 1]) > f[b[k][t - 1] + 1, t] / (t - b[k][t - 1]))
                    {               // this statement reorders the two following
                        b[k][t] = s;//statements for the cases when fst < rem
                        f[t, k] = fst;
                    }//end of modification
                    else
                    {
                        s = k - 1;
                        rem = f[t - 1, k - 1];
                        int prevs = 0;
                        while (s != prevs)
                        {
                            prevs = s;
                            bRed(ref s, t, rem - f[s, k - 1]);
                        }
                        f[t, k] = f[s, k - 1] + f[s + 1, t];
                        for (; s < t; s++)
                        {
                            rem = f[s, k - 1] + f[s + 1, t];
                            if (rem <= f[t, k])
                            {
                                b[k][t] = s; //бисектор
                                f[t, k] = rem;
                            }
                        }
                    }
                }
                Application.DoEvents();
                if (cancel)
                    return;
            }
            BackSubs();
        }

        /// <summary>
        /// Variant of uDP that also bisects a threshold to bound the right end of the search
        /// </summary>
        private void tDP()
        {
            Name = "tDP";
            progress = new Progress(T);
            for (int a = 2; a <= T; a++)
            {
                progress.update();
                int m = Math.Min(a, maxOrder);
                for (int k = 2; k <= m; k++)
                {
                    int start = k - 1;
                    int prev = 0;
                    double rem = f[a - 1, k - 1];
                    while (start != prev)
                    {
                        prev = start;
                        bRed(ref start, a, rem - f[start, k - 1]);
                    }
                    int s = a - 1;
                    int upper = s;
                    double last = 0D;
                    double low = 0D;
                    double high = rem;
                    // Bisects a threshold between 0 and the best prefix at a-1. The search stops
                    // once two successive thresholds differ by at most 5% relative, e.g. 10 then
                    // 10.4 gives 0.4 / 20.4 < 0.05.
                    rem = 0.5 * rem;
                    while (Math.Abs(rem - last) / (rem + last) > 0.05)
                    {
                        last = rem;
                        bRed(ref s, a, rem);
                        // When the threshold is below the prefix cost at s, s becomes the new
                        // right bound, upper, for the split scan.
                        if (rem < f[s, k - 1])
                        {
                            low = rem;
                            upper = s;
                        }
                        else
                        {
                            high = rem;
                        }
                        rem = (low + high) / 2D;
                    }
                    f[a, k] = f[start, k - 1] + f[start + 1, a];
                    // Unlike uDP, the scan ends at upper rather than at a-1.
                    for (; start <= upper; start++)
                    {
                        rem = f[start, k - 1] + f[start + 1, a];
                        if (rem <= f[a, k])
                        {
                            b[k][a] = start;
                            f[a, k] = rem;
                        }
                    }
                }
                Application.DoEvents();
                if (cancel)
                    return;
            }
            BackSubs();
        }

        #region bisektor

        /// <summary>
        /// t-тая точка входит в k-тый кластер.
        /// Является ли k-тый кластер оптимальным? Да, если расстояния для тех же расчитанных точек у (k-1)-того кластера больше из-за удаления t-той точки же.
        /// Можно сказать, что для левой границы к-того кластера (кластера с t-той точкой) имеем нижнюю оценку
        /// максимально возможной точки из решения для к-1 кластера. Таким образом, деление отрезка пополам вызывает сравнения
        /// расстояний для точек, лежащих в середине, явно нерелевантных. Вместо этого нам нужно найти максимальную точку удовлетворяющую верхней
        /// границе для граничной точки k-того кластера
        /// </summary>
        /// <param name="e">начальная точка</param>
        /// <param name="t">конечная точка (откуда начинаем заполнять обратную таблицу)</param>
        /// <param name="r">верхняя граница для левой границы k-того кластера</param>
        void bRed(ref int e, int t, double r)
        {
            int mid;
            int max = t;
            // This is a bisection on split points between e and t. On exit e is the last split
            // whose tail segment mid+1..t still costs more than r, which assumes the tail cost
            // falls as its start moves right.
            while (max > e + 1)
            {
               mid = (e + max) >> 1;
               if (f[mid + 1, t] > r)
                    e = mid;
               else
                    max = mid;
            }
        }

        /// <summary>
        /// Второй расширяемый бисектор полубесконечного интервала, проводящийся когда провел первый
        /// </summary>
        /// <param name="t"> первый полубесконечный интервал, рассмотренный первым бисектором</param>
        /// <param name="min"> начало и конец полубесконечного интервала,
        /// где искомый максимум (минимум не рассматриваемый первым бисектором) купирующийся fRed
        /// </param>
        /// <param name="max"></param>
        /// <param name="K"> количество кластеров </param>
        /// <param name="r"> верхняя граница для правой границы k-того кластера </param>
        private void fRed(int min, ref int max, int t, int K, double r)
        {
            while (max > min + 1)
            {
                int mid = (min + max) >> 1;
                if (f[mid, K - 1] < r)
                    min = mid;
                else
                    max = mid;
            }
        }

        /// <summary>
        /// e — начало бисектора
        /// t — конец бисектора
        /// Заполнение обратных таблиц
        /// </summary>
        /// <param name="e">начала бисектора</param>
        /// <param name="t">конец бисектора</param>
        /// <param name="K"></param>
        private void DPsearch(int e, int t, int K)
        {
            for (; e < t; e++)
            {
                double sum = f[e, K - 1] + f[e + 1, t];
                if (sum <= f[t, K])
                {
                    b[K][t] = e;
                    f[t, K] = sum;
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates backwards tables using forward tables
        /// </summary>
        private void BackSubs()
        {
            for (int k = 2; k <= maxOrder; k++)
            {
                // Stops at the first order with no row.
                if (b[k] == null)
                    break;
                // This walks back from T. b[q+1][i] is the last change point of the best
                // (q+1)-segment prefix ending at i, so each step gives the next change point to
                // the left.
                int i = T;
                for (int q = k - 1; 0 < q; q--)
                {
                    i = b[q + 1][i];
                    b[k][q] = i;
                }
            }
            for (int k = 1; k <= maxOrder; k++)
                b[k][k] = T;
        }

        /// <summary>
        /// Performs item search
        /// </summary>
        /// <param name="item">Position to search</param>
        /// <param name="order">Cluster order</param>
        /// <param name="segment_no">Cluster</param>
        /// <param name="length">Segment length</param>
        /// <param name="cost">Segment cost</param>
        public void Item(int order, int item, out int segment_no, out int length, out double cost)
        {
            segment_no = 0;
            length = 0;
            cost = 0;
            if (b[order] == null)
                return;

            // segment_no ends up as the index of the first change point that is at or past item.
            // Entry 0 is 0, so any item >= 1 yields segment_no >= 1, and entry segment_no - 1 is
            // valid.
            foreach (var position in b[order])
            {
                if (item > position) segment_no++;
                if (item < position) break;
            }
            int st = b[order][segment_no - 1] + 1;
            int ev = b[order][segment_no];
            length = ev - st + 1;
            cost = f[st, ev];
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Only public fields are written. The private x and progress are not, so progress
            // stays null after deserialization.
            var fields = GetType().GetFields();
            foreach (var field in fields)
                info.AddValue(field.Name, field.GetValue(this));
        }

        public Method(SerializationInfo info, StreamingContext ctxt)
        {
            var fields = GetType().GetFields();
            foreach (var field in fields)
                field.SetValue(this, info.GetValue(field.Name, field.FieldType));
        }
    }
}
