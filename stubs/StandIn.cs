// The record the stand-ins keep: each call to a service that isn't here (ads, analytics, the store,
// a browser) is printed and kept in order, so the host can show it and a test can read it.
using System;
using System.Collections.Generic;

public static class StandIn
{
	public static readonly List<string> calls = new List<string>();

	public static void Record(string call)
	{
		calls.Add(call);
		Console.WriteLine("[" + call + "]");
	}
}
