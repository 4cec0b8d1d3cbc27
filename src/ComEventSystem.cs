/*
 * Turns raw network payloads into typed game events. Each write-only property takes an ArrayList
 * or an error string, and its setter queues work on UnityToolbag's Dispatcher; that work updates
 * the one long-lived DTO for that message kind and raises the matching public Action. Subscribers
 * attach to those Action fields with += and receive the same DTO instance on every message, so a
 * handler that keeps the reference will see it overwritten by later payloads. Nothing is raised
 * inside a setter itself, and if no Dispatcher exists when a value is set, the payload is dropped.
 * Move messages also pass a timestamp gate and are counted in packets.
 */
using System;
using UnityEngine;
using UnityToolbag;

public static class ComEventSystem {
    /// <summary>
    /// Gate for comMove: a move payload is queued only when this stamp is earlier than the current
    /// clock. It starts at class initialisation time and is refreshed each time a queued move
    /// handler actually runs.
    /// </summary>
    public static DateTime lastMoveDTOTime = DateTime.Now;     
    
    /// <summary>
    /// Public delegate fields: handlers are added with += and removed with -=. A null field just
    /// means nobody is listening, since every raise uses ?.Invoke.
    /// </summary>
    public static Action<ComLoginDTO> OnLoginSuccess;
    public static Action<string> OnLoginError;

    public static Action<ComRegisterDTO> OnRegisterSuccess;
    public static Action<string> OnRegisterError;

    public static Action<ComInitDTO> OnInit;
    public static Action<ComWorldEnterDTO> OnWorldEnter;
    public static Action<ComWorldInfoDTO> OnWorldInfo;
    public static Action<ComMoveDTO> OnMove;
    public static Action<ComAnimationDTO> OnAnimation;
    public static Action<ComAttackDTO> OnAttack;
    public static Action<ComRespawnDTO> OnRespawn;
    public static Action<ComRemoveWorldObjectDTO> OnRemoveObject;
    public static Action<ComPingDTO> OnPing;
    public static Action<ComFightersDTO> OnAvatarsReceived;
    public static Action<ComAvatarShowDTO> OnAvatarShow;
    public static Action<ComAvatarBuyDTO> OnAvatarBuy;
    public static Action<ComAvatarSwitchDTO> OnAvatarSwitch;
    public static Action<ComCurrencyDTO> OnCurrencyAmountChange;
    public static Action<ComSkillListDTO> OnSkillsInitList;
    public static Action<ComCoolDownDTO> OnCoolDown;
    public static Action<ComEffectDTO> OnComEffects;
    public static Action<ComSpawnDTO> OnSpawnObject;

    public static float time;
    /// <summary>
    /// Incremented once for each move payload whose queued action actually runs; moves rejected by
    /// the timestamp gate are not counted.
    /// </summary>
    public static int packets;

    /// <summary>
    /// One DTO per message kind is created up front and reused. Each message calls Update on it
    /// with the new ArrayList, and handlers receive this same object rather than a new instance.
    /// </summary>
    private static ComInitDTO _comInitDTO = new ComInitDTO();
    public static System.Collections.ArrayList comInitArrayList { set
    {
        Dispatch(() => 
        {
            // Update runs inside the queued action, so the DTO is overwritten when the Dispatcher
            // processes the action, not when the setter is called.
            _comInitDTO.Update(value);
            OnInit?.Invoke(_comInitDTO);
        });
    }}
    private static ComLoginDTO _comLoginDTO = new ComLoginDTO();
    public static System.Collections.ArrayList comLoginArrayList
    {
        set
        {
            Dispatch(() =>
            {
                _comLoginDTO.Update(value);
                OnLoginSuccess?.Invoke(_comLoginDTO);
            });
        }
    }

    /// <summary>
    /// The error text is passed to handlers unchanged; no DTO is involved.
    /// </summary>
    public static string comLoginError
    {
        set
        {
            Dispatch(() =>
            {
                OnLoginError?.Invoke(value);
            });
        }
    }

    private static ComRegisterDTO _comRegisterDTO = new ComRegisterDTO();
    public static System.Collections.ArrayList comRegisterArrayList
    {
        set
        {
            Dispatch(() =>
            {
                _comRegisterDTO.Update(value);
                OnRegisterSuccess?.Invoke(_comRegisterDTO);
            });
        }
    }

    public static string comRegisterError
    {
        set
        {
            Dispatch(() =>
            {
                OnRegisterError?.Invoke(value);
            });
        }
    }

    private static ComWorldEnterDTO _comWolrdEnterDTO = new ComWorldEnterDTO();
    public static System.Collections.ArrayList comWorldEnterArrayList { set
    {
        Dispatch(() => 
        {
            _comWolrdEnterDTO.Update(value);
            OnWorldEnter?.Invoke(_comWolrdEnterDTO);
        });
    }}
    private static ComWorldInfoDTO _comWolrdinfoDTO = new ComWorldInfoDTO();
    public static System.Collections.ArrayList comWorldInfo { set
    {
        Dispatch(() =>
        {
            _comWolrdinfoDTO.Update(value);
            OnWorldInfo?.Invoke(_comWolrdinfoDTO);
        });
    }}
    private static ComMoveDTO _comMoveDTO = new ComMoveDTO();
    public static System.Collections.ArrayList comMove { set
    {
        // The strict < drops a move set in the same clock tick as the last handled one. For
        // example, if the last handled move stamped time T and DateTime.Now still reads T, the
        // comparison fails and the payload is discarded without being queued.
        if(lastMoveDTOTime < DateTime.Now)
        {
            Dispatch(() =>
            {
                _comMoveDTO.Update(value);
                OnMove?.Invoke(_comMoveDTO);
                // Stamped after the handlers run, so the gate measures from when the last move
                // finished being handled, not from when it arrived.
                lastMoveDTOTime = DateTime.Now;
                packets++;
            });
        }        
    }}
    private static ComAnimationDTO _comAnimation = new ComAnimationDTO();
    public static System.Collections.ArrayList comAnimation { set
    {
        Dispatch(() =>
        {
            _comAnimation.Update(value);
            OnAnimation?.Invoke(_comAnimation);
        });
    }}
    private static ComAttackDTO _comAttack = new ComAttackDTO();
    public static System.Collections.ArrayList comAttack { set
    {
        Dispatch(() => 
        {
            _comAttack.Update(value);
            OnAttack?.Invoke(_comAttack);
        });
    }}
    private static ComRespawnDTO _comRespawn = new ComRespawnDTO();
    public static System.Collections.ArrayList comRespawn { set
    {
        Dispatch(() =>
        {
            _comRespawn.Update(value);
            OnRespawn?.Invoke(_comRespawn);
        });
    }}
    private static ComRemoveWorldObjectDTO _comRemoveObject = new ComRemoveWorldObjectDTO();
    public static System.Collections.ArrayList comRemoveObject { set
    {
        Dispatch(() =>
        {
            _comRemoveObject.Update(value);
            OnRemoveObject?.Invoke(_comRemoveObject);
        });
    }}
    private static ComFightersDTO _comAvatarsDTO = new ComFightersDTO();
    /// <summary>
    /// Handlers for this property are raised under OnAvatarsReceived, which does not match the
    /// property's name.
    /// </summary>
    public static System.Collections.ArrayList comFighters { set
    {
        Dispatch(() =>
        {
            _comAvatarsDTO.Update(value);
            OnAvatarsReceived?.Invoke(_comAvatarsDTO);
        });
    }}

    private static ComAvatarBuyDTO _comAvatarBuyDTO = new ComAvatarBuyDTO();
    public static System.Collections.ArrayList comAvatarBuy
    {
        set
        {
            Dispatch(() =>
            {
                _comAvatarBuyDTO.Update(value);
                OnAvatarBuy?.Invoke(_comAvatarBuyDTO);
            });
        }
    }

    private static ComAvatarShowDTO _comAvatarShowDTO = new ComAvatarShowDTO();
    public static System.Collections.ArrayList comAvatarShow
    {
        set
        {
            Dispatch(() =>
            {
                _comAvatarShowDTO.Update(value);
                OnAvatarShow?.Invoke(_comAvatarShowDTO);
            });
        }
    }

    private static ComAvatarSwitchDTO _comAvatarSwitchDTO = new ComAvatarSwitchDTO();    
    public static System.Collections.ArrayList comAvatarSwitch
    {
        set
        {
            Dispatch(() =>
            {
                _comAvatarSwitchDTO.Update(value);
                OnAvatarSwitch?.Invoke(_comAvatarSwitchDTO);
            });
        }
    }
    private static ComPingDTO _comPingObject = new ComPingDTO();
    public static System.Collections.ArrayList comPing
    {
        set
        {
            Dispatch(() =>
            {
                _comPingObject.Update(value);
                OnPing?.Invoke(_comPingObject);
            });
        }
    }
    private static ComCurrencyDTO _comCurrencyObject = new ComCurrencyDTO();
    public static System.Collections.ArrayList comCurrency
    {
        set
        {
            Dispatch(() =>
            {
                _comCurrencyObject.Update(value);
                OnCurrencyAmountChange?.Invoke(_comCurrencyObject);
            });
        }
    }
    private static ComSkillListDTO _comSkillsInitList = new ComSkillListDTO();

    public static System.Collections.ArrayList comSkillsInit
    {
        set
        {
            Dispatch(() =>
            {
                _comSkillsInitList.Update(value);
                OnSkillsInitList?.Invoke(_comSkillsInitList);
            });
        }
    }
    private static ComCoolDownDTO _comCoolDown = new ComCoolDownDTO();

    public static System.Collections.ArrayList comCoolDown
    {
        set
        {
            Dispatch(() =>
            {
                _comCoolDown.Update(value);
                OnCoolDown?.Invoke(_comCoolDown);
            });
        }
    }
    private static ComEffectDTO _comEffectDTO = new ComEffectDTO();

    public static System.Collections.ArrayList comEffects
    {
        set
        {
            Dispatch(() =>
            {
                _comEffectDTO.Update(value);
                OnComEffects?.Invoke(_comEffectDTO);
            });
        }
    }
    private static ComSpawnDTO _comSpawn = new ComSpawnDTO();

    public static System.Collections.ArrayList comSpawn
    {
        set
        {
            Dispatch(() =>
            {
                _comSpawn.Update(value);
                OnSpawnObject?.Invoke(_comSpawn);
            });
        }
    }

    /// <summary>
    /// Every setter goes through here. Work is queued rather than run, and when Dispatcher.exists
    /// is false the action is discarded with no error or retry, so messages set before the
    /// Dispatcher exists are lost.
    /// </summary>
    private static void Dispatch(Action action){
        if(Dispatcher.exists)
            Dispatcher.InvokeAsync(action);
    }
}
