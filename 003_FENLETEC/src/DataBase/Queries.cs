/*
 * Holds an ordered list of SQL strings that the database layer runs as a batch. Only AddRange with
 * a Queries argument checks for null entries, and it rejects the whole list before adding any of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENLETEC.DataBase
{
    public sealed class Queries : List<string>
    {
        public Queries()
            : base()
        { }

        public Queries(string query)
        {
            Add(query);
        }

        public Queries(string[] queries)
        {
            // A string[] argument binds to List's own AddRange, so null entries are added without
            // a check.
            this.AddRange(queries);
        }

        public Queries(Queries queries)
        {
            // base.AddRange skips the null check in the AddRange below.
            base.AddRange(queries);
        }

        public void AddRange(Queries queries)
        {
            for (int i = 0; i < queries.Count; ++i)
                if (queries[i] == null)
                    throw new Exception("Queries: Kwerendy muszą być typu 'string'. Obecny typ to - " + "null");

            base.AddRange(queries.ToArray());
        }
    }
}
