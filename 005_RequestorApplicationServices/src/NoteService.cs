/*
 * Stores notes and each user's ordering of them. Save and Edit stamp the time and derive the title
 * from the text through GetNoteTitle. Get and GetAll read through the repository's QueryRight for
 * the given user, and SortNote writes the per-user positions that GetAll sorts by.
 */
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
	public class NoteService : INoteService
	{
		private INoteRepository _noteRepository;
		private INoteUserRepository _noteUserRepository;
		private IUnitOfWork _unitOfWork;

		public NoteService(INoteUserRepository noteUserRepository, INoteRepository noteRepository, IUnitOfWork unitOfWork)
		{
			_noteRepository = noteRepository;
			_noteUserRepository = noteUserRepository;
			_unitOfWork = unitOfWork;
		}

		public Note Get(int id, string userProviderKey)
		{
			return _noteRepository.QueryRight(userProviderKey).FirstOrDefault(fr => fr.Id == id);
		}

		public List<Note> GetAll(string userProviderKey)
		{
			// Orders by this user's NoteUser index, then newest CreatedUtc first among equal
			// indexes.
			return _noteRepository.QueryRight(userProviderKey).OrderBy(or => or.NoteUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Index).ThenByDescending(th => th.CreatedUtc).ToList();
		}

		/// <summary>
		/// Copies only color, privacy, text and the derived title; returns null and saves nothing
		/// when the id is unknown.
		/// </summary>
		public Note Edit(Note note)
		{
			var noteToModify = _noteRepository.Get(note.Id);
			if (noteToModify != null)
			{
				noteToModify.Color = note.Color;
				noteToModify.EditedUtc = DateTime.UtcNow;
				noteToModify.IsPrivate = note.IsPrivate;
				noteToModify.Text = note.Text;
				noteToModify.Title = GetNoteTitle(note.Text);
				_noteRepository.Update(noteToModify);
				_unitOfWork.SaveChanges();
			}

			return noteToModify;
		}

		public Note Save(Note note)
		{
			note.CreatedUtc = DateTime.UtcNow;
			note.Title = GetNoteTitle(note.Text);
			_noteRepository.Insert(note);
			_unitOfWork.SaveChanges();

			return note;
		}

		public void Delete(int id)
		{
			var note = _noteRepository.Get(id);
			if (note != null)
			{
				_noteRepository.Delete(note);
			}
			_unitOfWork.SaveChanges();
		}

		/// <summary>
		/// Positions follow list order but count only ids whose note exists, and each position is
		/// saved on its own; for example, [7, 99, 3] with note 99 missing gives note 7 index 0 and
		/// note 3 index 1.
		/// </summary>
		public void SortNote(List<int> sortedIds, string userProviderKey)
		{
			if (sortedIds == null)
				return;
			int index = 0;
			foreach (int id in sortedIds)
			{
				var noteUser = _noteUserRepository.Query().FirstOrDefault(wh => wh.UserProviderKey == userProviderKey && wh.NoteId == id);
				var note = _noteRepository.Get(id);
				if (note != null)
				{
					if (noteUser != null)
					{
						noteUser.Index = index;
					}
					else
					{
						_noteUserRepository.Insert(new NoteUser() { Index = index, NoteId = id, UserProviderKey = userProviderKey });
					}
					_unitOfWork.SaveChanges();
					index++;
				}
			}
		}

		/// <summary>
		/// Keeps the plain text up to the first line break, or up to 50 characters when there is no
		/// break or the break lies past position 50; for example, "Shopping", NewLine, "milk" gives
		/// "Shopping".
		/// </summary>
		private string GetNoteTitle(string text)
		{
			text = EmailStringUtils.Html2Plain(text);
			if (text.IndexOf(Environment.NewLine) > 50)
			{
				return StringUtils.Truncate(text, 50, true);
			}
			else if (text.IndexOf(Environment.NewLine) == -1)
			{
				return StringUtils.Truncate(text, text.Length > 50 ? 50 : text.Length, text.Length > 50);
			}
			else
			{
				return text.Substring(0, text.IndexOf(Environment.NewLine));
			}
		}
	}
}
