/*
 * Holds one part assignment record: a string Id, an integer Category and the assigned BaseItem,
 * with every constructor chaining into the two-argument one.
 */
namespace WiringSystem.Model.PartAssignments
{
	/// <summary>
	/// 파츠 할당 정보
	/// </summary>
	public class AssignmentInfo
	{
		/// <summary>
		/// Gives an empty Id and Category 999, and leaves AssignmentItem null.
		/// </summary>
		public AssignmentInfo() : this("", 999)
		{
		}

		/// <summary>
		/// Copies the three values, so AssignmentItem refers to the same object as ai's; a null ai
		/// throws.
		/// </summary>
		public AssignmentInfo(AssignmentInfo ai) : this(ai.Id, ai.Category, ai.AssignmentItem)
		{
		}

		public AssignmentInfo(string id, int category)
		{
			Id = id;
			Category = category;
		}

		public AssignmentInfo(string id, int category, BaseItem assigmentItem) : this(id, category)
		{
			AssignmentItem = assigmentItem;
		} 

		public string Id { get; set; }
		public int Category { get; set; }
		public BaseItem AssignmentItem { get; set; }
	}
}
