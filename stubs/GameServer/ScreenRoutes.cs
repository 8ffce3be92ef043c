// Part of the game-server stand-in: the routes the screens call. Mail: each player's contacts
// (mail/contacts) and a conversation's mails (mail/get). The single-player PVE event: the reward
// shop with the player's event score (pve/reward/list) and buying a reward with that score
// (pve/reward/purchase). A player's contacts, score and purchases are made on first use and kept
// in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public class ScreenRoutes
	{
		/// <summary>A contact of a player and the mails between them.</summary>
		public class Contact
		{
			public int uid;
			public string name;
			public int level;
			public int lastLogin;
			public bool isFriend;
			public bool isGuildMember;
			public int attribute, hp, attack, recover;
			public List<string> mails = new List<string>();
		}

		/// <summary>A reward of the event; total -1 for no limit.</summary>
		public class Reward
		{
			public string merchandiseId;
			public string name;
			public int type;
			public int price;
			public int total;
			public bool multiplePurchase;
			public string message;
			public int itemId;
		}

		class PlayerState
		{
			public List<Contact> contacts;
			public int score;
			public Dictionary<string, int> bought = new Dictionary<string, int>();
		}

		/// <summary>The event's rewards; the event is over when there are none.</summary>
		public readonly List<Reward> rewards = new List<Reward>
		{
			new Reward { merchandiseId = "pve1", name = "Stamina Potion", type = 0, price = 300, total = 5, message = "Refills stamina.", itemId = 101 },
			new Reward { merchandiseId = "pve2", name = "Summon Scroll", type = 0, price = 800, total = -1, multiplePurchase = true, message = "Summons a monster.", itemId = 102 },
			new Reward { merchandiseId = "pve3", name = "Dragon Egg", type = 0, price = 5000, total = 1, message = "A rare egg.", itemId = 103 },
		};
		/// <summary>The event score a player starts with.</summary>
		public int startScore = 1000;
		/// <summary>Makes the contacts a player starts with.</summary>
		public Func<int, List<Contact>> startContacts = uid => new List<Contact>
		{
			new Contact { uid = 200001, name = "Aria", level = 35, lastLogin = Ago(3 * 3600), isFriend = true, attribute = 2, hp = 1800, attack = 900, recover = 300, mails = { "Thanks for the help!" } },
			new Contact { uid = 200002, name = "Bram", level = 12, lastLogin = Ago(600), isGuildMember = true, attribute = 1, hp = 2400, attack = 600, recover = 500, mails = { "Guild raid tonight?" } },
			new Contact { uid = 200003, name = "Cleo", level = 60, lastLogin = Ago(3 * 86400), attribute = 3, hp = 1200, attack = 1500, recover = 200, mails = { "Hello!" } },
		};
		readonly Dictionary<int, PlayerState> players = new Dictionary<int, PlayerState>();

		/// <summary>The time that many seconds ago, in seconds since 1970.</summary>
		static int Ago(int seconds) { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() - seconds; }

		public void Register(Server server)
		{
			server.routes["mail/contacts"] = MailContacts;
			server.routes["mail/get"] = MailGet;
			server.routes["pve/reward/list"] = RewardList;
			server.routes["pve/reward/purchase"] = RewardPurchase;
		}

		PlayerState Player(Request request)
		{
			int.TryParse(request.query["uid"], out int uid);
			if (!players.TryGetValue(uid, out PlayerState player))
				players[uid] = player = new PlayerState { contacts = startContacts(uid), score = startScore };
			return player;
		}

		object MailContacts(Request request)
		{
			var contacts = Player(request).contacts.Select(c => new
			{
				c.uid, c.name, c.level, c.lastLogin, c.isFriend, c.isGuildMember,
				helperCard = new { c.attribute, c.hp, c.attack, c.recover },
				conversation = new { conversationId = c.uid, c.name },
			});
			return new { data = new { contacts } };
		}

		object MailGet(Request request)
		{
			int.TryParse(request.query["conversationId"], out int id);
			Contact contact = Player(request).contacts.FirstOrDefault(c => c.uid == id);
			if (contact == null) return Server.Error("No conversation " + id);
			return new { data = new { mails = contact.mails } };
		}

		int Remaining(PlayerState player, Reward reward)
		{
			return reward.total == -1 ? 0 : reward.total - (player.bought.TryGetValue(reward.merchandiseId, out int n) ? n : 0);
		}

		object RewardList(Request request)
		{
			if (rewards.Count == 0) return Server.Error("The event is over");
			PlayerState player = Player(request);
			var rewardList = rewards.Select(r => new
			{
				r.merchandiseId, r.name, r.type, r.price, r.total, remaining = Remaining(player, r), r.multiplePurchase, r.message,
				items = new[] { new { r.itemId, amount = 1 } },
			});
			return new { data = new { currentScore = player.score, rewardList } };
		}

		/// <summary>Takes price times amount off the score; refused when the score or the stock is short.</summary>
		object RewardPurchase(Request request)
		{
			PlayerState player = Player(request);
			Reward reward = rewards.FirstOrDefault(r => r.merchandiseId == request.query["merchandiseId"]);
			int.TryParse(request.query["amount"], out int amount);
			if (reward == null) return Server.Error("The event is over");
			if (amount < 1 || (reward.total != -1 && Remaining(player, reward) < amount)) return Server.Error("Sold out");
			if (player.score < reward.price * amount) return Server.Error("Not enough score");
			player.score -= reward.price * amount;
			player.bought[reward.merchandiseId] = (player.bought.TryGetValue(reward.merchandiseId, out int n) ? n : 0) + amount;
			return new { data = new { currentScore = player.score } };
		}
	}
}
