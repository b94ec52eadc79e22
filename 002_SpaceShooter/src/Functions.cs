using System;

public static class Functions {
	[STAThread]
	public static int Start( string[] asCmdLine) {
		// Always 0 here, so the process exit code never reports a failure.
		int nRetorno = 00; // SE O PROCESS RETORNA ALGUMA COSA, ENCASO DE FALHA, ETC
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.DoEvents();
		BasicForm oMainForm= new BasicForm();
		// Blocks until the main form closes, so the return below runs only at shutdown.
		System.Windows.Forms.Application.Run(oMainForm);
		return nRetorno;
	}
}
