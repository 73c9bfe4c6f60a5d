/*
 * Shared signatures for passing UI updates such as status text, labels, colors, progress and list
 * entries to handlers, plus STATUS_TYPE, which classifies each status message by its kind.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NemesisIIGUI
{
	public enum STATUS_TYPE
	{
		NORMAL			= 0,
		VERBOSE			= 1,
		ERROR			= 2,
		WARNING			= 3,
		NORMAL_BOLD		= 4,
		SECRET_MESSAGE	= 5
	}

	public delegate void	VoidDelegate();
	public delegate void	AddStatus(string statusString, STATUS_TYPE type);
	public delegate void	AddLabel(Label lbl, string txt);
	public delegate void	AddLabelAndColor(Label lbl, string txt, Color color);
	public delegate void	AddProgress(int value);
	public delegate void	AddInt(int value);
	public delegate void	AddString(string value);
	public delegate void	AddList(ListBox list, string txt);
	public delegate void	ClearList(ListBox list);
}
