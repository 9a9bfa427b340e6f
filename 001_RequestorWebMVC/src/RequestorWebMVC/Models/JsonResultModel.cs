/*
 * Positional answer objects whose constructors chain to the base, so a wider model serializes with
 * every property of the narrower one plus its own. No four- to eight-value form exists; the
 * nine-value class derives from the three-value one and sets Item4 to Item9 itself.
 */
namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Values of a JSON answer in the order the client reads them (Item1, Item2, ...); the first is
    /// usually the success flag.
    /// </summary>
    public class JsonResultModel<T1>
    {
        public JsonResultModel(T1 item1)
        {
            Item1 = item1;
        }

        public T1 Item1 { get; set; }
    }

    public class JsonResultModel<T1, T2> : JsonResultModel<T1>
    {
        public JsonResultModel(T1 item1, T2 item2) : base(item1)
        {
            Item2 = item2;
        }

        public T2 Item2 { get; set; }
    }

    public class JsonResultModel<T1, T2, T3> : JsonResultModel<T1, T2>
    {
        public JsonResultModel(T1 item1, T2 item2, T3 item3) : base(item1, item2)
        {
            Item3 = item3;
        }

        public T3 Item3 { get; set; }
    }

    public class JsonResultModel<T1, T2, T3, T4, T5, T6, T7, T8, T9> : JsonResultModel<T1, T2, T3>
    {
        /// <summary>
        /// The first three values go to the base constructors, which set Item1 to Item3.
        /// </summary>
        public JsonResultModel(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9) : base(item1, item2, item3)
        {
            Item4 = item4;
            Item5 = item5;
            Item6 = item6;
            Item7 = item7;
            Item8 = item8;
            Item9 = item9;
        }

        public T4 Item4 { get; set; }
        public T5 Item5 { get; set; }
        public T6 Item6 { get; set; }
        public T7 Item7 { get; set; }
        public T8 Item8 { get; set; }
        public T9 Item9 { get; set; }
    }
}
