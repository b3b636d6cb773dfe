/*
 * Serializable holder for one fact string, with placeholder text by default and a log dump.
 */
using System;

using UnityEngine;

[Serializable]
public class FunFactData
{
    public string Fact;

    public FunFactData()
    {
        this.Fact = "Fact";
    }

    public FunFactData(string fact)
    {
        this.Fact = fact;
    }

    public void DebugData()
    {
        Debug.LogFormat("Fact: {0}", this.Fact);
    }
}
