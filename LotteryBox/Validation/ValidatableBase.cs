/*
 * Keeps validation messages in one dictionary keyed by property name, with model-wide errors
 * stored under string.Empty, and raises PropertyChanged. Validate clears earlier
 * ValidationErrorMessage entries and AddError appends new ones, so an override can call the base
 * Validate before adding its own errors.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using System;
using LotteryBox.Models;

namespace LotteryBox.Validation
{
	public class ValidatableBase : IValidatable, INotifyPropertyChanged
	{
		/// <summary>
		/// The same instance as Errors (both are set in the constructor), so registrations made
		/// here show through Errors.
		/// </summary>
		Dictionary<string, List<IValidationMessage>> validationMessages;

		public event PropertyChangedEventHandler PropertyChanged;
		public Dictionary<string, List<IValidationMessage>> Errors
		{
			get;
			private set;
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException for a name already present, whether it was
		/// registered earlier or created by AddValidationMessage.
		/// </summary>
		public void RegisterProperty(params string[] propertyNames)
		{
			foreach (var prop in propertyNames)
				validationMessages.Add(prop, new List<IValidationMessage>());
		}


		/// <summary>
		/// Creates the property's list when the lookup yields null, so registering first is
		/// optional.
		/// </summary>
		public void AddValidationMessage(IValidationMessage message, string property = "")
		{
			if (Errors.GetValueOrDefault(property) == null)
				Errors[property] = new List<IValidationMessage>();

			Errors[property].Add(message);
		}

		/// <summary>
		/// Removes only the first message whose text equals the argument; a message built without
		/// text has a null Message and matches a null argument.
		/// </summary>
		public void RemoveValidationMessage(string message, string property = "")
		{
			if (Errors.GetValueOrDefault(property) == null)
				Errors[property] = new List<IValidationMessage>();
			else
			{
				var chosenMessage = Errors[property].FirstOrDefault((arg) => string.Equals(message, arg.Message));
				Errors[property].Remove(chosenMessage);
			}
		}

		/// <summary>
		/// Assigns a new empty list instead of clearing the old one, so a caller holding the
		/// previous list still sees its messages.
		/// </summary>
		public void RemoveValidationMessages(string property = "")
		{
			if (Errors.GetValueOrDefault(property) == null)
				Errors[property] = new List<IValidationMessage>();
			else
				Errors[property] = new List<IValidationMessage>();
		}

		/// <summary>
		/// Removes each ValidationErrorMessage but keeps other message kinds and every key; a
		/// property holding two errors ends with an empty list, not a missing key.
		/// </summary>
		public virtual void Validate(GameRule currentGame = null)
		{
			if (Errors == null && Errors.Count == 0)
				return;

			foreach (var e in Errors)
				if (e.Value != null && e.Value.Count > 0)
					e.Value.RemoveAll((obj => obj is ValidationErrorMessage));
		}

		public virtual void OnPropertyChanged(string propertyName)
		{

			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// CallerMemberName fills propertyName, so a call from a Name setter raises PropertyChanged
		/// for "Name".
		/// </summary>
		public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Adds the error of a validation rule to the model's errors; null when the rule holds
		/// </summary>
		public void AddError(string error)
		{
			if (error == null)
				return;

			// This guard is needed because RegisterProperty uses Add, which would throw on the
			// second error.
			if (!Errors.ContainsKey(string.Empty))
				RegisterProperty(string.Empty);

			AddValidationMessage(new ValidationErrorMessage(error));
		}

		public ValidatableBase()
		{
			validationMessages = new Dictionary<string, List<IValidationMessage>>();
			Errors = validationMessages;
		}
	}

	public class ValidationErrorMessage : IValidationMessage
	{
		public ValidationErrorMessage()
		{
		}

		public ValidationErrorMessage(string message)
		{
			Message = message;
		}


		public string Message
		{
			get;
			private set;
		}

	}
}
