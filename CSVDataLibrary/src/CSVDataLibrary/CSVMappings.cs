/*
 * Maps column indexes to CSVAttribute objects; SetMapping keeps each attribute on at most one
 * column.
 */
using System;
using System.Collections.Generic;


namespace CSVDataLibrary
{
    public sealed class CSVMappings
    {
        private Dictionary<int, CSVAttribute> mMappings = new Dictionary<int, CSVAttribute>();
        public CSVMappings()
        {
            
        }

        /// <summary>
        /// Finds the attribute's earlier entry by Equals and removes it, then stores the attribute
        /// at ToIndex, replacing whatever was there. Returns the old index, or -1. The loop breaks
        /// right after Remove, before the enumerator moves on.
        /// </summary>
        public int SetMapping(int ToIndex, CSVAttribute Attribute)
        {
            int Result = -1;

            foreach (int i in mMappings.Keys)
            {
                if (mMappings[i].Equals(Attribute))
                {
                    mMappings.Remove(i);
                    Result = i;
                    break;
                }
            }



            mMappings[ToIndex] = Attribute;

            return (Result);
        }




        public Dictionary<int, CSVAttribute> Mappings
        {
            get
            {
                return (this.mMappings);
            }
        }


    }
}
