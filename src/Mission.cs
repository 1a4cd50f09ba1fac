/// <summary>
/// The kind of a level's work, in the order the stories run.
/// </summary>
public enum Mission
{
  Plowing,
  Seeding,
  Watering,
  Harvesting
}
