namespace Rallato.POAssist.Documents
{
	/// <summary>
	/// Holds back the document events while a viewer saves; suspensions nest.
	/// </summary>
	public class DocumentManager
	{
		int m_suspendCount;

		public bool EventsSuspended
		{
			get
			{
				return m_suspendCount > 0;
			}
		}

		public void SuspendEvents()
		{
			m_suspendCount++;
		}

		public void ResumeEvents()
		{
			if ( m_suspendCount > 0 )
				m_suspendCount--;
		}
	}
}
