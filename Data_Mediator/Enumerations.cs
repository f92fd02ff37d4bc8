/*
 * Declares the option sets used across the program: map topology, initialization, neighborhood and
 * learning functions, data preprocessing, automation and acceptance levels, advanced operation
 * settings, visualization kinds, and wizard choices.
 */
namespace Data_Mediator
{
  public enum Topology  {Hexagonal=0, Rectangular=1};
  public enum InitMethod {Linear=0, Random=1};
  public enum NeighborhoodFunc {Bubble=0, Gaussian=1};
  public enum LearningFunc {Linear=0, Inverse_t=1};
  public enum PrepMethod {None=0, Variance=1, Range=2};
  public enum AbstractionLevel {FullyAutomatic = 0, SemiAutomatic = 1, Manual = 2}
  public enum AcceptanceLevel {None=0, DataSelection=1, InitAndTrain=2, Acceptance=3}
  /// <summary>
  /// These enums have no explicit values, so their integers follow declaration order from zero, and
  /// reordering members changes those values.
  /// </summary>
  public enum AdvOpJoinOperation {Sum, Subtraction, Multiplication, Division, Average};
  public enum AdvOpLogicalOperation {And, Or};
  public enum AdvOpRowFormation {NormalWithoutJoin, NormalWithJoin, MaximizeWithoutJoin, EnforceWithJoin};
  public enum AdvOpIndexBuildMethod {Incremental, Optimal, Custom, Imported}
  public enum VisType {None, Plain, PrmLevel, BmuHistogram, ClusterDetection, Umatrix};

  public enum Wizard_CreationSpeed {None, Fast, Medium, Slow}
  public enum Wizard_ClassificationAccuracy {None, Rough, Moderate, Detailed}
  /// <summary>
  /// With no None member, the default value of this enum is PARAMS.
  /// </summary>
  public enum Wizard_ActionLevel {PARAMS, CRITERIA}
  public enum Wizard_GeneralizationPower {None, GeneralizationPreferred, GeneralizationNotPreferred}
}
