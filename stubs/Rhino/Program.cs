// Stand-in for the Rhino application's start: runs the macro read from standard input.
new RhinoHost.Host(Console.Out).RunScript(Console.In.ReadToEnd());
