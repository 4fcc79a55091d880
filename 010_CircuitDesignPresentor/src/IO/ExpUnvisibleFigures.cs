/*
 * Appends the keys of a string map as a counted list of names, each with a marker and a UTF-8
 * length prefix. Values are never written, and a null or empty map adds no bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    public class ExpUnvisibleFigures
    {
    	public ExpUnvisibleFigures() 
        {
        }

        public void Write(List<byte> bs, Dictionary<string,string> ufs)
        {
			if (ufs == null || ufs.Count == 0) return;
            
			bs.Add(0x27);
			bs.AddRange(BitConverter.GetBytes(ufs.Count));
			
            foreach (string key in ufs.Keys) 
            {
                bs.Add(0x1f);

                byte[] t = Encoding.UTF8.GetBytes(key);

                bs.AddRange(BitConverter.GetBytes(t.Length));
                bs.AddRange(t);
            }
        }
    }
}
