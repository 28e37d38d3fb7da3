-- advAboUsu: the client actions (segcli: icodcliseg, dfechaseg, ilineaseg) linked to a client's medication record (clipers3: icodcliclipers, ilineaclipers); id is the identity.
CREATE TABLE [dbo].[clipers3segcli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcliseg] int NULL,
    [dfechaseg] datetime NULL,
    [ilineaseg] int NULL,
    [icodcliclipers] int NULL,
    [ilineaclipers] int NULL,
    CONSTRAINT [PK_clipers3segcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
