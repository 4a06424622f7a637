/// <summary>
/// The race card grid's columns, numbered 1..8 as lSelGrid, ClearAllSelectGrid and
/// DrawPopMenuMouseOver number them.
/// </summary>
public enum eSelGrid {
	Draw = 1,
	Hw = 2,
	Jockey = 3,
	Ability = 4,
	MinDistance = 5,
	MaxDistance = 6,
	Condition = 7,
	RunningMethod = 8
}
