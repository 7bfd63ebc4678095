using System.Runtime.CompilerServices;

// The tests reach the v3 message code directly for 3DES, which no agent here offers.
[assembly: InternalsVisibleTo("Sysavik.NetViewer.Tests")]
