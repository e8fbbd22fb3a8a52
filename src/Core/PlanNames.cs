/*
 * String constants naming subscription plans; Free holds a longer qualified identifier while the
 * others are bare names.
 */
namespace Groupdocs.Core
{
	public static class PlanNames
	{
		public const string Free = "2014-07-Monthly.Free";
		public const string Group = "Group";
		public const string Individual = "Individual";
		public const string Enterprise = "Enterprise";
	}
}
