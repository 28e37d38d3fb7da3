-- advAboUsu: the links between potential clients (icodcli_potencial) and third parties (icodcli_tercero), both clientes rows; id is the identity.
CREATE TABLE [dbo].[tercerospotenciales] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli_potencial] int NULL,
    [icodcli_tercero] int NULL,
    CONSTRAINT [PK_tercerospotenciales] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
