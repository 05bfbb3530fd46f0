using System;

internal sealed partial class IntegrationClient
{
	/// <summary>
	/// The registry changed: the focus is read again and, when it moved, FocusChanged is raised.
	/// </summary>
	private void OnRegistryChanged(object sender, EventArgs e)
	{
		bool inFocus = IsInFocus;
		if (inFocus != isInFocus)
		{
			isInFocus = inFocus;
			EventHandler handler = focusChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
