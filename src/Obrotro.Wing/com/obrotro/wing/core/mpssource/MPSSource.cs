namespace com.obrotro.wing.core.mpssource {
	  /// <summary>
	  /// The source of one farm: it also checks access tokens and changes passwords with the
	  /// farm.
	  /// </summary>
	  public interface MPSSource : Source, com.obrotro.wing.AccessTokenValidator, com.obrotro.wing.PasswordChanger
	  {
	  }
}
