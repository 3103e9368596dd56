/*
 * Fills a table of per-round positions from a flat list of x,y pairs; InitData must run before
 * RoundColls is read.
 */
using UnityEngine;
using System.Collections.Generic;
public static class staticdatascript {
    public static List<CustomPos>[] RoundColls = new List<CustomPos>[60];

    public static void InitData() {
        float[] SingleColls = {
				0.85f,4.64f, 1f,4.64f, 3.04f,5.24f, 2.97f,3.67f,3.81f,5.36f, 2.22f,2.51f,
				2.59f,7.34f, 1.65f,3.6f,3.38f,6.58f, 2.52f,3.14f,1.42f,4.47f, 1.06f,7.48f,
				4.1f,2.43f, 1.06f,7.48f,3.9f,4.82f,2.66f,6.34f, 0.15f,3.04f,4.19f,6f,
				4.09f,6.01f,1.06f,7.48f,
		};
        // Pair i takes elements 2i and 2i+1; for example, i = 1 gives (1, 4.64). The 40 floats
        // fill slots 0 to 19 with one entry each, and slots 20 to 59 stay null.
        for (int i = 0; i < SingleColls.Length/2; i++) {
            int index = i * 2;
            float x = SingleColls[index];
            float y = SingleColls[index + 1];
           
            RoundColls[i] = new List<CustomPos>()
            {
                new CustomPos()
                {
                    x =  x,
                    y = y
                }
            };

        }
    }
}
