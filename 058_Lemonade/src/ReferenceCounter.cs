namespace Lemonade
{
	/// <summary>
	/// The counter is useful instrument for dangling reference
	/// </summary>
	public class ReferenceCounter
	{
		int	m_refCounter = 0 ;

		/// <summary>
		/// ReferenceCounter class automatically inits values to zero.
		/// </summary>
		/// <param name="name">string name is usually fully qualified class name.</param>
		public ReferenceCounter(string name)
		{
			m_refCounter = 0 ;
			Name = name;
		}
		/// <summary>
		/// To increase a value of reference counter
		/// </summary>
		public void Increase()
		{
			// ++ is not atomic, so calls from several threads need outside locking.
			++m_refCounter;
			
		}
		/// <summary>
		/// To decrease a value of reference counter
		/// </summary>
		public void Decrease()
		{
			// No lower bound: Increase followed by two Decrease calls leaves Number at -1.
			--m_refCounter;
		}
		/// <summary>
		/// Gets the counter's value
		/// </summary>
		public int Number
		{
			get{ 
				return m_refCounter;	
			}
		}
		/// <summary>
		/// Resets 0
		/// </summary>
		public void Init()
		{
			m_refCounter = 0;
		}
		/// <summary>
		/// value of the reference counter is not greater than 0.
		/// </summary>
		public bool HasNoneReference
		{
			get{
				// Uses <= rather than == so a count driven below zero also reads as no reference.
				return ( m_refCounter <= 0);
			}
		}
        string re;
		public string Name {
			get { return re; }
            set { re = value; }
		}
	}
}
