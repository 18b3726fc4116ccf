/*
 * Buffers incoming match events in one FIFO queue per kind. As each item is queued, it tells the
 * InGameManager controller which kind of update is pending. The getter properties hand out the
 * live queues, so whoever dequeues from them consumes the buffered data. All callers share the
 * lazily created instance, and Clear resets the controller along with every queue.
 */
using System.Collections.Generic;
using AlphaCommon;
using System;

public class InGamePlayData
{
	static InGamePlayData s_instance;
	
	// イベントキュー.
	Queue<PlayEvent>				m_queueEvent		= new Queue<PlayEvent>();
	
	Queue<TriggerGroupData>			m_queueTrigger		= new Queue<TriggerGroupData>();

	Queue<List<TriggerGroupData>>	m_listqueueTrigger	= new Queue<List<TriggerGroupData>>();

	Queue<BattleEventInfo>			m_queueBattleEvent	= new Queue<BattleEventInfo>();

	Queue<ChoiceData> 				m_queueChoiceData	= new Queue<ChoiceData>();

	Queue<List<PlayCardEffect>>		m_queueEffects		= new Queue<List<PlayCardEffect>>();

	Queue<EquipEvent>				m_equipEvent		= new Queue<EquipEvent>();

	Queue<int>						m_attackEvent		= new Queue<int>();

	public InGamePlayData()
	{
	}

	//インスタンスを返す関数
	public static InGamePlayData Instance
	{
		get {
			// The instance is created on first access and nothing here replaces it, so the same
			// queues persist across matches until Clear empties them.
			if( s_instance == null ) {
				s_instance = new InGamePlayData();
			}
			return s_instance; 
		}
	}

	// イベントをセットする.
	public void SetAddPlayEvent( List<PlayEvent> playEvents )
	{
		int nCnt = playEvents.Count;
		for ( int i = 0; i < nCnt; ++i ) {
			m_queueEvent.Enqueue( playEvents[i] );

			// The controller is notified once per queued event, so a list of three sends three
			// UpdateEvent signals, and an empty list queues and signals nothing.
			MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.UpdateEvent );
		}
	}

	public void SetAddTrigger( List<TriggerGroupData> triggerList )
	{
		if( 0 < triggerList.Count )
		{
			for ( int i = 0; i < triggerList.Count; ++i ) {
				m_queueTrigger.Enqueue( triggerList[i] );

				// As with play events, each trigger group queued brings its own Trigger signal.
				MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.Trigger );
			}
		}
	}

	public void SetAddChoice( ChoiceData choiceData )
	{
		m_queueChoiceData.Enqueue( choiceData );

		MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.Choice );

	}

	public void SetBattleEventInfo( List<BattleEventInfo> listBattle )
	{
		for( int i = 0; i < listBattle.Count; ++i )
		{
			m_queueBattleEvent.Enqueue( listBattle[i] );
			
			MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.Battle );
		}

	}

	public void SetAddEffects( List<PlayCardEffect> effects )
	{
		// The whole list becomes a single queue item, so it gets one CardEffects signal even when
		// the list is empty.
		m_queueEffects.Enqueue( effects );

		MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.CardEffects );
	}
	
	public void SetAttackEvent( int attackNumber )
	{
		m_attackEvent.Enqueue( attackNumber );

		MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.AttackEvent );
	}

	public void SetAttackCancelEvent( int attackCancel )
	{
		// Attacks and cancels share m_attackEvent, and only the signal type sent with each number
		// marks which kind it is.
		m_attackEvent.Enqueue( attackCancel );

		MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.AttackCancelEvent );
	}
	
	public void SetEquipEvent( EquipEvent equipEvent )
	{
		m_equipEvent.Enqueue( equipEvent );

		MonoSingleton<InGameManager>.Instance.InGameEventSet( InGameManager.GameUpdateEvent.CardEquip );
	}

	public void Clear()
	{
		MonoSingleton<InGameManager>.Instance.Clear();

		m_queueEvent.Clear();

		m_queueBattleEvent.Clear();

		m_queueTrigger.Clear();
		m_listqueueTrigger.Clear();

		m_attackEvent.Clear();
		m_queueChoiceData.Clear();
		
		m_queueEffects.Clear();
		
		m_equipEvent.Clear();
	}

	public Queue<PlayEvent> GetInGameMessageEventState{ get { return m_queueEvent; } }

	public Queue<TriggerGroupData> GetTriggerGroup{ get { return m_queueTrigger; } }

	public Queue<BattleEventInfo> GetBattleEvent{ get { return m_queueBattleEvent; } }

	public Queue<ChoiceData> GetChoiceData{ get { return m_queueChoiceData; } }

	public Queue<List<PlayCardEffect>> GetEffectsData{ get { return m_queueEffects; } }

	public Queue<EquipEvent> GetEquipData{ get { return m_equipEvent; } }

	public Queue<int> GetAttackEvent{ get { return m_attackEvent; } }

	/// <summary>
	/// Only play events are counted here; the other queues are not included.
	/// </summary>
	public int GetEventQueueCount{ get { return ( m_queueEvent.Count ); } }
}
