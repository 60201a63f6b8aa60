namespace LIS.Properties
{
	public partial class Resources
	{
		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Organism_48
		{
			// Each getter does a fresh lookup on every read. Callers that show this image often
			// should keep the returned value rather than read the property again.
			get
			{
				// The resource key comes from GetString2 with this number, not from the property
				// name. Renaming the property leaves the lookup unchanged, but changing the number
				// points it at a different key.
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51419), resourceCulture);
				// A missing key gives a null object, and the cast passes null through. A resource
				// stored under this key that is not a Bitmap throws InvalidCastException here
				// instead.
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Organism_Groups_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51442), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Organism_groups_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51479), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Byte[].
		/// </summary>
		public static byte[] organisms_svg
		{
			get
			{
				// The SVG is stored as raw bytes, so any parsing is left to the caller.
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51516), resourceCulture);
				// If the key is absent, this returns null rather than an empty array.
				return ((byte[])(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap panel
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51543), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Panel_Billing_Rules_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51554), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Panel_billing_rules_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51599), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PanelEmpty
		{
			get
			{
				// GetString returns null when no culture in the fallback chain has this key. It
				// throws InvalidOperationException if the entry exists but is not a string.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(51644), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PanelWithoutTest
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(51665), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PartsTemplate
		{
			get
			{
				// The name suggests a template for composing text. Any placeholders it holds must
				// match the arguments callers pass when formatting it.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(51698), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PasswordLength
		{
			get
			{
				// Callers using this message with string.Format must supply exactly the
				// placeholders the stored text contains. Otherwise formatting throws
				// FormatException.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(51725), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PathDocumentNotExist
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(51754), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Pathology_prefix
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51795), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Pathology_templates
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51828), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap patient
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51867), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patient_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51882), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patient_billing_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51903), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patient_billing_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51940), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patient_img16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(51977), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patient_Responsibility
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(52004), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientBirthDateNotValid
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52049), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientClientChangedOrderBilled
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52098), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientForm_BlockPatientInternalComment
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52161), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientForm_BlockPatientTitleInternalComment
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52240), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientForm_UnBlockPatientInternalComment
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52329), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientForm_UnBlockPatientTitleInternalComment
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52412), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientFormTitle
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52505), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientFormTitle_BlockPatient
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52538), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PatientInfoRefresh
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(52597), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientOrderEntryAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52634), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientResponsibility_BilliedNotMatch
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52679), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientResponsibilityBilledAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52754), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patients_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(52819), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Patients_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(52842), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientSelectDiagnoses
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52865), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientSnnMatch
		{
			get
			{
				// The key for this message is resolved the same way as the others. The spelling of
				// the property name has no effect on the lookup.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52910), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientUnitRequired
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52941), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientUpdateInfoOrdersWarning
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(52980), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientWithoutAddress
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53041), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientWithoutBirthdate
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53084), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PatientWithoutGender
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53131), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Payer_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(53172), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Payer_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(53189), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Payer_img484x313
		{
			get
			{
				// The size in the property name is only a name. The actual dimensions come from
				// whatever image is stored under the key.
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(53206), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Payment_import
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(53239), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentDifferentClientAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53268), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentExceedsBilled
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53323), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentGreaterBalance
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53364), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentGreaterThanBalance
		{
			// This and PaymentGreaterBalance use separate keys. Changing the text of one does not
			// change the other.
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53407), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentNotPosted
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53458), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingAlertBalanceCero
		{
			get
			{
				// Passing resourceCulture lets a culture set once on the class override the
				// thread's UI culture for every lookup. If it is null, the current UI culture is
				// used.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53491), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingAlertCreditCardHolder
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53552), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingAlertCreditCardNumber
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53623), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingAlertCreditCardType
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53694), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingQuestionGreaterThanBalance
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53761), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingRemovedRowsMessage
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53842), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentPostingSameEntityFormat
		{
			get
			{
				// The name marks this as a format string. Its placeholder count is a contract with
				// every caller that formats it.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53907), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Payments
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(53968), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PaymentsPendingAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(53985), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap pen_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54026), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap pencil
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54039), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Pending_collection_letter_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54052), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PendingAOEs
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54109), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PendingAOEsAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54132), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PendingMicrobiologyResults
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54165), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PendingPostingAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54218), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap People
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54257), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Permitted_diagnosis_rules
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54270), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Permitted_DX_copier_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54321), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Permitted_DX_rules_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54366), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PermittedDiagnosisAlreadyExistsMessage
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54409), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PermittedDXRequiredFields
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54486), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PermittedDxRuleCloneBtnToolTip
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54537), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PhoneEmptyMask
		{
			get
			{
				// The mask text is consumed as data by input controls. A translation that changes
				// its mask characters changes what users can type.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54598), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PhoneMask
		{
			get
			{
				// The rule above applies to this mask too, and it should stay consistent with
				// PhoneEmptyMask.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54627), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Physician_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54646), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Physician_icon_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54671), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Physician_img16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54706), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Physicians_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54737), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Byte[].
		/// </summary>
		public static byte[] physicians_svg
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54764), resourceCulture);
				// This is the same byte array pattern as organisms_svg, and it returns null when
				// the key is missing.
				return ((byte[])(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PhysiciansArea
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54793), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PhysicianSelectClients
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54822), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PhysicianSelectDestinations
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(54867), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PickUpDay_img16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54922), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PopOut2_img16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54953), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Post_img16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(54980), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PostPaymentConcurrenceErrorMessage
		{
			get
			{
				// The text is looked up only when the property is read. A culture switched at
				// runtime is picked up on the next read.
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55001), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PracticeFusionImg
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55070), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Prefix_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55105), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PreliminaryReportComments
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55124), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Preview
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55175), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PreviousResultPathologyTemplate
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55190), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PreviousResultTemplate
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55253), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_rule_copier_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55298), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_rule_copier_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55339), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_rule_copier_48__1_
		{
			get
			{
				// This is a separate key from Price_rule_copier_48. The two properties can return
				// different images.
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55380), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_rules_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55429), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_rules_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55458), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_search_16
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55487), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap Price_search_48
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55518), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap PriceLists
		{
			get
			{
				object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(55549), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PriceRuleCloneBtnToolTip
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55570), resourceCulture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string PriceRuleImpactAlert
		{
			get
			{
				return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(55619), resourceCulture);
			}
		}
	}
}
