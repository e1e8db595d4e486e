namespace SolteVan.Common {
	/// <summary>
	/// Error codes the web service sends in ResponseMessageDTO.ErrorCodes. Sent as numbers, so
	/// members keep their order; add new ones at the end.
	/// </summary>
	public enum ErrorCodeEnum {
		NoError = 0,
		UnspecifiedRequestError,
		UnknownServerError,
		UnknownObject,
		UserUserNameEmpty,
		UserEmailEmpty,
		UserIllegalEmailFormat,
		UserPasswordEmpty,
		UserPasswordWrongFormat,
		UserLoginUsernamePasswordError,
		UserAlreadyExist,
		UserBirthDateIsFutureDate,
		UserFirstNameToLong,
		UserLastNameToLong,
		UserWeightValueOutOfRange,
		UserHeightValueOutOfRange,
		SkiPairRfidEmpty,
		SkiPairRfidWrongFormat,
		SkiPairRFidNotFound,
		SkiPairAlreadyRegisteredToUser,
		ActivityAlreadyCreated,
		ActivitySkiPairNotFound,
		ActivitySkiPairMissingUserConnection,
		SkiPairFactoryNotFound,
		SkiPairFactoryProductNotFound,
		SkipairExists
	}
}
